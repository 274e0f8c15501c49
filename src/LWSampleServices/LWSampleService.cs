/*
 * Runs a per-session WCF service that reads and writes sample-login templates, PGMA configuration
 * templates and per-user settings in the DATASTORE and URESOURCE tables. It also returns lookup
 * lists as XML and logs samples through LWSIMCServer.SIMC. SetLoginDetails must be called first in
 * a session, because the other methods read the stored LWUser for the connection string, user
 * initials, user ID and HSec once past their argument checks. Each database method gets an OLE DB
 * GenericDatabase from CreateDatabase and does nothing when that returns null. It builds SQL text
 * with upper-cased, quote-doubled keys and binds large XML as one positional parameter. Each catch
 * block rethrows as FaultException<LWServiceFaultException>, and many first record the failing SQL
 * under the LASTSQL key of the exception's Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using PRILETOR.LWServiceDataContracts;

namespace LWSampleServices
{
    /// <summary>
    /// Wrapper for SIMC services
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class LWSampleService : LWSampleServiceContracts.ILWSampleService
    {
        /// <summary>
        /// Login details for this session, set by SetLoginDetails. Because the service object lives
        /// for the whole session, the value stays in place across the client's later calls. It is
        /// null until SetLoginDetails runs, and most methods then hit a NullReferenceException that
        /// their catch blocks turn into a fault.
        /// </summary>
        private LWUser theLoginDetails;

        /// <summary>
        /// Creates a LWSampleService object. 
        /// </summary>
        public LWSampleService()
        {

        }

        /// <summary>
        /// Builds an OLE DB GenericDatabase from the session's connection string. It returns null
        /// when the trimmed connection string is empty and DatabaseName is null or empty; callers
        /// treat null as nothing to do and return their default result. A null ConnectionString or
        /// a missing login throws inside the try and is wrapped into a FaultException here. Calling
        /// methods catch that fault in their own handlers and wrap it once more.
        /// </summary>
        private Database CreateDatabase()
        {
            Database theDatabase = null;
            try
            {
                // Trim makes a connection string of only spaces count as empty, so "   " falls
                // through to the DatabaseName test.
                if (!string.IsNullOrEmpty(theLoginDetails.ConnectionString.Trim()))
                {
                    theDatabase = new GenericDatabase(theLoginDetails.ConnectionString, System.Data.OleDb.OleDbFactory.Instance);
                }
                else if (!string.IsNullOrEmpty(theLoginDetails.DatabaseName))
                {
                    theDatabase = new GenericDatabase(theLoginDetails.ConnectionString, System.Data.OleDb.OleDbFactory.Instance);
                }
            }
            catch (Exception dbException)
            {
                // Wraps any failure in the service's fault type, with the original message as the
                // reason text tagged with the invariant culture.
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return theDatabase;
        }

        /// <summary>
        /// Gets the saved template from the database
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns>Returns the template</returns>
        public string LoadTemplateData(string templateName)
        {
            // An empty string is the result for an empty name, a null database, no matching row,
            // or a NULL DATA column.
            string template = string.Empty;
            Database theDatabase = null;
            // Declared outside the try so the catch can report the SQL text; it is still empty if
            // CreateDatabase failed before the query was built.
            StringBuilder query = new StringBuilder();
            if (string.IsNullOrEmpty(templateName))
            {
                // Returns before CreateDatabase is called, so an empty name never reaches the
                // database.
                return template;
            }
            try
            {
                //Create DB
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    // Keys are stored upper-case, so the name is upper-cased and each single quote
                    // is doubled for the SQL literal: "o'neil" becomes 'O''NEIL'. Only KEY1 and
                    // KEY3 are matched, so templates under any KEY2 are found, whether USERFLDS
                    // from SaveTemplate or an owner from SaveTemplateWithOwner.
                    query.Append("SELECT DATA FROM DATASTORE WHERE KEY1= 'WSLTEST' AND KEY3='" + templateName.ToUpperInvariant().Replace("'", "''") + "' ");
                    // ExecuteScalar returns the first column of the first row, so if several rows
                    // share the name only one DATA value comes back.
                    object retVal = theDatabase.ExecuteScalar(CommandType.Text, query.ToString());
                    // The DBNull test keeps a NULL DATA column at the empty default; otherwise
                    // Convert.ToString turns the stored value into text.
                    if (retVal != null && retVal != DBNull.Value)
                    {
                        template = Convert.ToString(retVal, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception dbException)
            {
                // Records the failing SQL under LASTSQL. It is added when absent and overwritten
                // only when present but null, so a value already set deeper in the call chain is
                // kept. The same pattern recurs in the other handlers that build their SQL in a
                // local buffer.
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", query.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = query.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return template;            
        }

        /// <summary>
        /// Gets the saved pgma config template from the database
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns>Returns the template</returns>
        public string LoadPGMATemplateData(string templateName)
        {
            // Same flow as LoadTemplateData, but for rows filed under KEY1 'CONFIG' and KEY2
            // 'PGMA', the rows SavePGMAConfigTemplate writes and GetPGMAConfigTemplates lists.
            string template = string.Empty;
            Database theDatabase = null;
            StringBuilder query = new StringBuilder();
            if (string.IsNullOrEmpty(templateName))
            {
                return template;
            }
            try
            {
                //Create DB
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    // KEY1 and KEY2 are both fixed, so a sample-login template with the same KEY3
                    // is never returned here.
                    query.Append("SELECT DATA FROM DATASTORE WHERE KEY1= 'CONFIG' AND KEY2 = 'PGMA' AND KEY3='" + templateName.ToUpperInvariant().Replace("'", "''") + "' ");
                    object retVal = theDatabase.ExecuteScalar(CommandType.Text, query.ToString());
                    if (retVal != null && retVal != DBNull.Value)
                    {
                        template = Convert.ToString(retVal, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", query.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = query.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return template;
        }

        /// <summary>
        /// Saves a template to the database. If a template with the same name is found,
        /// then the existing template will be updated.
        /// </summary>
        /// <param name="templateXML">String containing the template</param>
        /// <param name="templateName">String containing the template name</param>
        /// <returns>True if template is successfully saved, false otherwise</returns>
        [Obsolete("This method has been obsoleted")]
        public bool SaveTemplate(string templateXML, string templateName)
        {
            // False is returned without writing for an empty name or XML, a null database, or the
            // exact empty document "<Template />". True is returned only after the write ran
            // without an exception.
            bool isSaved = false;
            Database theDatabase = null;
            StringBuilder storedProc = new StringBuilder();
            if (string.IsNullOrEmpty(templateName) || string.IsNullOrEmpty(templateXML))
            {
                return isSaved;
            }
            // Quotes are doubled once, before the try, and the result is reused in the lookup and
            // the write. ToUpperInvariant is applied at each use, so the SELECT, UPDATE and INSERT
            // all see the same key: "it's" becomes 'IT''S'.
            templateName = templateName.Replace("'", "''");
            try
            {
                //Create DB, 
                theDatabase = CreateDatabase();
                // Only an exact match with "<Template />" skips the save; another spelling of an
                // empty template, such as "<Template></Template>", is still written.
                if (theDatabase != null && templateXML != "<Template />")
                {
                    
                    //Check whether this template exists or not
                    storedProc.Length = 0;
                    // This lookup also requires KEY2 = 'USERFLDS', so a template of the same name
                    // saved by SaveTemplateWithOwner under an owner is not counted here, and an
                    // INSERT follows.
                    storedProc.Append("SELECT COUNT(*) FROM DATASTORE WHERE KEY1= 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3='" + templateName.ToUpperInvariant() + "' ");
                    object retObject = theDatabase.ExecuteScalar(CommandType.Text, storedProc.ToString());

                    // Any count above zero selects the UPDATE branch; zero selects the INSERT
                    // branch.
                    if (retObject != null && Convert.ToInt32(retObject, System.Globalization.CultureInfo.InvariantCulture) > 0)
                    {
                        //Template with the same name
                        storedProc.Length = 0;
                        storedProc.Append("UPDATE DATASTORE SET ");
                        // The timestamp is emitted as SQL text by CommonFunctions.QueryDateTime
                        // from the local current time and the database type name, so its literal
                        // form follows the configured database type.
                        storedProc.Append("DATETIME_MODIFIED = " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("MODIFIED_BY ='" + theLoginDetails.UserInitials + "',");
                        // The template XML is bound later as the single positional OLE DB
                        // parameter. OLE DB fills '?' markers by order, and both statements here
                        // carry exactly one marker to match it.
                        storedProc.Append("DATA = ? ");
                        storedProc.Append("WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND ");
                        storedProc.Append("KEY3='" + templateName.ToUpperInvariant() + "'");

                    }
                    else
                    {
                        //First time template save
                        storedProc.Length = 0;
                        // New rows start at VERSION '0' in state 'DRAFT'. They use the same time
                        // and user initials for the created and modified columns, plus the
                        // session's HSec value.
                        storedProc.Append("INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA ,DATETIME_CREATED, CREATED_BY, DATETIME_MODIFIED, MODIFIED_BY, HSEC, CURRENT_STATE) VALUES(");
                        storedProc.Append("'WSLTEST', 'USERFLDS',");
                        storedProc.Append("'" + templateName.ToUpperInvariant() + "',");
                        storedProc.Append("'0',?,");
                        storedProc.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("'" + theLoginDetails.UserInitials + "',");
                        storedProc.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("'" + theLoginDetails.UserInitials + "',");
                        storedProc.Append("'" + theLoginDetails.HSec + "',");
                        storedProc.Append("'DRAFT' )");
                    }
                    
                    //Use parameterized query to save data
                    DbCommand unparameterQueryCmd = theDatabase.GetSqlStringCommand(storedProc.ToString());
                    // An unnamed OleDbParameter works because OLE DB binds by position. It keeps
                    // the XML, which may contain quotes, out of the SQL text.
                    System.Data.OleDb.OleDbParameter parameter = new System.Data.OleDb.OleDbParameter();
                    parameter.Value = templateXML;
                    unparameterQueryCmd.Parameters.Add(parameter);

                    // The affected row count is not read, so isSaved becomes true whenever the
                    // statement runs without throwing.
                    theDatabase.ExecuteNonQuery(unparameterQueryCmd);
                    isSaved = true;
                }

            }
            catch (Exception dbException)
            {
                 if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", storedProc.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = storedProc.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return isSaved;
        }

        /// <summary>
        /// Saves a template with specified owner details to the database. If a template with the same name is found,
        /// then the existing template will be updated.
        /// </summary>
        /// <param name="templateXML">String containing the template</param>
        /// <param name="templateName">String containing the template name</param>
        /// <returns>True if template is successfully saved, false otherwise</returns>
        public bool SaveTemplateWithOwner(string templateXML, string templateName, string ownerName)
        {
            // Same upsert as SaveTemplate, except that KEY2 holds the upper-cased owner name
            // instead of the fixed USERFLDS.
            bool isSaved = false;
            Database theDatabase = null;
            StringBuilder storedProc = new StringBuilder();
            if (string.IsNullOrEmpty(templateName) || string.IsNullOrEmpty(templateXML))
            {
                return isSaved;
            }
            templateName = templateName.Replace("'", "''");
            try
            {
                //Create DB, 
                theDatabase = CreateDatabase();
                if (theDatabase != null && templateXML != "<Template />")
                {
                    //Check whether this template exists or not
                    storedProc.Length = 0;
                    // The existence check ignores KEY2, so a template of this name under any
                    // owner, or one saved by SaveTemplate, counts as existing and is updated.
                    storedProc.Append("SELECT COUNT(*) FROM DATASTORE WHERE KEY1= 'WSLTEST' AND KEY3='" + templateName.ToUpperInvariant() + "' ");
                    object retObject = theDatabase.ExecuteScalar(CommandType.Text, storedProc.ToString());

                    if (retObject != null && Convert.ToInt32(retObject, System.Globalization.CultureInfo.InvariantCulture) > 0)
                    {
                        //Template with the same name
                        storedProc.Length = 0;
                        storedProc.Append("UPDATE DATASTORE SET ");
                        // The UPDATE rewrites KEY2, so saving an existing template with another
                        // owner moves it to that owner: owner "qa" sets KEY2 to 'QA'. A null
                        // ownerName throws at this point, or at the INSERT below, and surfaces as
                        // a fault.
                        storedProc.Append("KEY2 ='" + ownerName.ToUpperInvariant().Replace("'", "''") + "',");
                        storedProc.Append("DATETIME_MODIFIED = " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("MODIFIED_BY ='" + theLoginDetails.UserInitials + "',");
                        storedProc.Append("DATA = ? ");
                        // Matches KEY1 and KEY3 only, mirroring the lookup, so every row with this
                        // name is updated.
                        storedProc.Append("WHERE KEY1 = 'WSLTEST' AND ");
                        storedProc.Append("KEY3='" + templateName.ToUpperInvariant() + "'");

                    }
                    else
                    {
                        //First time template save
                        storedProc.Length = 0;
                        storedProc.Append("INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA ,DATETIME_CREATED, CREATED_BY, DATETIME_MODIFIED, MODIFIED_BY, HSEC, CURRENT_STATE) VALUES(");
                        storedProc.Append("'WSLTEST',");
                        // Owner text gets the same upper-casing and quote doubling as template
                        // names.
                        storedProc.Append("'" + ownerName.ToUpperInvariant().Replace("'", "''") + "',");
                        storedProc.Append("'" + templateName.ToUpperInvariant() + "',");
                        storedProc.Append("'0',?,");
                        storedProc.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("'" + theLoginDetails.UserInitials + "',");
                        storedProc.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("'" + theLoginDetails.UserInitials + "',");
                        storedProc.Append("'" + theLoginDetails.HSec + "',");
                        storedProc.Append("'DRAFT' )");
                    }

                    //Use parameterized query to save data
                    DbCommand unparameterQueryCmd = theDatabase.GetSqlStringCommand(storedProc.ToString());
                    System.Data.OleDb.OleDbParameter parameter = new System.Data.OleDb.OleDbParameter();
                    parameter.Value = templateXML;
                    unparameterQueryCmd.Parameters.Add(parameter);

                    theDatabase.ExecuteNonQuery(unparameterQueryCmd);
                    isSaved = true;
                }

            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", storedProc.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = storedProc.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return isSaved;
        }

        /// <summary>
        /// Saves a pgma config template to the database. If a template with the same name is found,
        /// then the existing template will be updated.
        /// </summary>
        /// <param name="templateXML">String containing the template</param>
        /// <param name="templateName">String containing the template name</param>
        /// <returns>True if template is successfully saved, false otherwise</returns>
        public bool SavePGMAConfigTemplate(string templateXML, string templateName)
        {
            // Upsert for PGMA configuration templates under KEY1 'CONFIG' and KEY2 'PGMA', the
            // rows read back by LoadPGMATemplateData.
            bool isSaved = false;
            Database theDatabase = null;
            StringBuilder storedProc = new StringBuilder();
            if (string.IsNullOrEmpty(templateName) || string.IsNullOrEmpty(templateXML))
            {
                return isSaved;
            }
            templateName = templateName.Replace("'", "''");
            try
            {
                //Create DB, 
                theDatabase = CreateDatabase();
                // The empty marker for this kind is "<PGMACONFIGURATION />"; an exact match
                // returns false without writing.
                if (theDatabase != null && templateXML != "<PGMACONFIGURATION />")
                {
                    //Check whether this template exists or not
                    storedProc.Length = 0;
                    // The lookup and the UPDATE use the same three keys, so only PGMA
                    // configuration rows are considered.
                    storedProc.Append("SELECT COUNT(*) FROM DATASTORE WHERE KEY1= 'CONFIG' AND KEY2 = 'PGMA' AND KEY3='" + templateName.ToUpperInvariant() + "' ");
                    object retObject = theDatabase.ExecuteScalar(CommandType.Text, storedProc.ToString());

                    if (retObject != null && Convert.ToInt32(retObject, System.Globalization.CultureInfo.InvariantCulture) > 0)
                    {
                        //Template with the same name
                        storedProc.Length = 0;
                        storedProc.Append("UPDATE DATASTORE SET ");
                        storedProc.Append("DATETIME_MODIFIED = " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("MODIFIED_BY ='" + theLoginDetails.UserInitials + "',");
                        storedProc.Append("DATA = ? ");
                        storedProc.Append("WHERE KEY1 = 'CONFIG' AND KEY2 = 'PGMA' AND ");
                        storedProc.Append("KEY3='" + templateName.ToUpperInvariant() + "'");

                    }
                    else
                    {
                        //First time template save
                        storedProc.Length = 0;
                        // Inserts with the same VERSION '0' and 'DRAFT' defaults as the
                        // sample-login templates.
                        storedProc.Append("INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA ,DATETIME_CREATED, CREATED_BY, DATETIME_MODIFIED, MODIFIED_BY, HSEC, CURRENT_STATE) VALUES(");
                        storedProc.Append("'CONFIG', 'PGMA',");
                        storedProc.Append("'" + templateName.ToUpperInvariant() + "',");
                        storedProc.Append("'0',?,");
                        storedProc.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("'" + theLoginDetails.UserInitials + "',");
                        storedProc.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("'" + theLoginDetails.UserInitials + "',");
                        storedProc.Append("'" + theLoginDetails.HSec + "',");
                        storedProc.Append("'DRAFT' )");
                    }

                    //Use parameterized query to save data
                    DbCommand unparameterQueryCmd = theDatabase.GetSqlStringCommand(storedProc.ToString());
                    System.Data.OleDb.OleDbParameter parameter = new System.Data.OleDb.OleDbParameter();
                    parameter.Value = templateXML;
                    unparameterQueryCmd.Parameters.Add(parameter);

                    theDatabase.ExecuteNonQuery(unparameterQueryCmd);
                    isSaved = true;
                }

            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", storedProc.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = storedProc.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return isSaved;
        }
        /// <summary>
        /// Deletes the template from the database
        /// </summary>
        /// <param name="templateName">Template Name</param>
        /// <returns>True if successfull, false otherwise</returns>
        public bool DeleteTemplate(string templateName)
        {
            // Removes sample-login templates by name. PGMA configuration rows are unaffected
            // because KEY1 must be 'WSLTEST'.
            Database theDatabase = null;
            string deleteQuery = string.Empty;
            bool isDeleted = false;
            if (string.IsNullOrEmpty(templateName))
            {
                return isDeleted;
            }
            try
            {
                //Create DB
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    // KEY2 is not matched, so every row with this name is deleted whatever its
                    // owner.
                    deleteQuery = "DELETE FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY3='" + templateName.ToUpperInvariant().Replace("'", "''") + "'";
                    theDatabase.ExecuteNonQuery(CommandType.Text, deleteQuery);
                    // True means the statement ran, not that a row existed; deleting an unknown
                    // name also returns true.
                    isDeleted = true;
                }
            }
            catch (Exception dbException)
            {
                // This handler records no LASTSQL, so the fault carries only the database message.
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return isDeleted;
            
        }

        /// <summary>
        /// Gets a list of all saved templates
        /// </summary>        
        /// <see cref="LW5.WPF.MessageProcessor.StateProcessor.GetTemplates"/> 
        /// <returns>List of templates</returns>
        [Obsolete("This method has been obsoleted")]
        public IList<String> GetTemplates()
        {
            // An empty list is returned for a null database.
            IList<String> templates = new List<String>();
            Database theDatabase = null;
            try
            {
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    // Lists KEY3 of every WSLTEST row in key order, with no ownership filter;
                    // GetTemplatesByOwnership is the filtered form. A name stored under two KEY2
                    // values appears once per row.
                    string query = "SELECT KEY3 FROM DATASTORE WHERE KEY1='WSLTEST' ORDER BY KEY3";
                    // Only the first result table is read, and the using block disposes the
                    // DataSet once the names are copied out.
                    using (DataSet tempData = theDatabase.ExecuteDataSet(CommandType.Text, query))
                    {
                        tempData.Locale = System.Globalization.CultureInfo.CurrentCulture;
                        foreach (DataRow row in tempData.Tables[0].Rows)
                        {
                            // row[0].ToString() turns a NULL KEY3 into an empty string.
                            templates.Add(row[0].ToString());
                        }
                    }
                    
                }
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return templates;
        }

        /// <summary>
        /// Gets a list of existing templates with the matching Owneship
        /// </summary>        
        /// <param name="userNumber">UserNumber</param>        
        /// <returns>List of templates</returns>
        public IList<String> GetTemplatesByOwnership(int userNumber)
        {
            IList<String> templates = new List<String>();
            Database theDatabase = null;
            try
            {
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {                    
                    StringBuilder query = new StringBuilder();
                    LWBusinessLayer.CommonFunctions objLWBusinessCommonFunctions = new LWBusinessLayer.CommonFunctions(theDatabase);
                    query.Append("SELECT KEY3 FROM DATASTORE WHERE KEY1='WSLTEST' ");
                    // BuildOwnerQuery4User supplies an SQL condition for the given user number. A
                    // null, empty or whitespace result means no ownership filter, and then every
                    // WSLTEST name is returned, as in GetTemplates.
                    string sqlString = objLWBusinessCommonFunctions.BuildOwnerQuery4User(userNumber, LWBusinessLayer.CommonFunctions.QueryType.Query_ControlList);
                    if (!string.IsNullOrWhiteSpace(sqlString))
                    {
                        // The condition is wrapped in parentheses so an OR inside it cannot escape
                        // the KEY1 test. With condition "A OR B", the text becomes "...
                        // KEY1='WSLTEST'  AND (A OR B )".
                        query.Append(" AND (");
                        query.Append(sqlString);
                        query.Append(" ) ");
                    }                    
                    // ORDER BY is appended after the optional filter, so the list is sorted by
                    // template name in both cases.
                    query.Append(" ORDER BY KEY3");
                    using (DataSet tempData = theDatabase.ExecuteDataSet(CommandType.Text, query.ToString()))
                    {
                        tempData.Locale = System.Globalization.CultureInfo.CurrentCulture;
                        foreach (DataRow row in tempData.Tables[0].Rows)
                        {
                            templates.Add(row[0].ToString());
                        }
                    }

                }
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return templates;
        }

        /// <summary>
        /// Gets a list of stored pgma config templates
        /// </summary>        
        /// <see cref="LW5.WPF.MessageProcessor.StateProcessor.GetTemplates"/> 
        /// <returns>List of templates</returns>
        public IList<String> GetPGMAConfigTemplates()
        {
            // Lists the names of PGMA configuration templates sorted by KEY3; a null database
            // gives an empty list.
            IList<String> templates = new List<String>();
            Database theDatabase = null;
            try
            {
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    string query = "SELECT KEY3 FROM DATASTORE WHERE KEY1='CONFIG' AND KEY2='PGMA' ORDER BY KEY3";
                    using (DataSet tempData = theDatabase.ExecuteDataSet(CommandType.Text, query))
                    {
                        tempData.Locale = System.Globalization.CultureInfo.CurrentCulture;
                        foreach (DataRow row in tempData.Tables[0].Rows)
                        {
                            templates.Add(row[0].ToString());
                        }
                    }

                }
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return templates;
        }

        /// <summary>
        /// Gets the picklist data from the database
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public string GetPickListData(string query)
        {
            // Runs the caller's SQL text unchanged and turns the first result table into XML. The
            // output has a PickListData root with one Data element per row, each holding one child
            // per column, named after the column. For example, columns CODE and NAME with one row
            // give <PickListData><Data><CODE>1</CODE><NAME>x</NAME></Data></PickListData>.
            Database theDatabase = null;
            XmlDocument doc = new XmlDocument();
            XmlElement elem = doc.CreateElement("PickListData");

            try
            {
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    // Only Tables[0] is read; any further result sets in the DataSet are ignored.
                    using (DataSet xmlData = theDatabase.ExecuteDataSet(CommandType.Text, query))
                    {
                        xmlData.Locale = System.Globalization.CultureInfo.CurrentCulture;
                        foreach (DataRow row in xmlData.Tables[0].Rows)
                        {
                            XmlElement rowElement = doc.CreateElement("Data");

                            foreach (DataColumn column in xmlData.Tables[0].Columns)
                            {
                                // Column names become element names, so a column whose name is not
                                // a valid XML name, such as one with a space, makes CreateElement
                                // throw an XmlException, which is reported as a fault.
                                XmlElement columnElement = doc.CreateElement(column.ColumnName);

                                string columnValue = string.Empty;
                                // DBNull values become empty strings. InnerText escapes markup
                                // characters itself, so no manual escaping is needed here, unlike
                                // in GetPickupListXML.
                                columnValue = row[column].ToString();
                                columnElement.InnerText = columnValue;

                                rowElement.AppendChild(columnElement);

                            }
                            elem.AppendChild(rowElement);

                        }

                    }
                }

                // The root is attached even when no query ran, so a null database yields an empty
                // PickListData element rather than an empty string.
                doc.AppendChild(elem);
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return doc.InnerXml;
        }

        /// <summary>
        /// Creates a default sample data XML for login
        /// </summary>
        /// <param name="locationCode"></param>
        /// <returns>Default xml data</returns>
        public string GetDefaultDataForLogin(string locationCode)
        {
            // Returns an empty string for an empty location code, or when the session user is
            // missing or not validated. Otherwise it returns the XML that SIMC produces after
            // adding one new sample.
            string sampleNo = string.Empty;
            if (string.IsNullOrEmpty(locationCode))
            {
                return sampleNo;
            }
            try
            {
                // A missing login is handled here by returning the empty result instead of raising
                // a fault.
                if (IsUserAuthenticated(theLoginDetails))
                {
                    LWSIMCServer.SIMC objSIMC = new LWSIMCServer.SIMC(theLoginDetails.UserInitials, theLoginDetails.Password, theLoginDetails.DatabaseName, theLoginDetails.DatabaseType.ToString(), theLoginDetails.UserID, theLoginDetails.ConnectionString);

                    if (objSIMC != null)
                    {
                        // The second argument is "SAMPLE_" plus the upper-cased location, so
                        // location "lab2" gives "SAMPLE_LAB2"; the location itself is passed as
                        // given.
                        objSIMC.AddNewSample(locationCode, "SAMPLE_" + locationCode.ToUpperInvariant());
                        sampleNo = objSIMC.SaveAsXML();
                        objSIMC = null;
                    }
                }
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return sampleNo;
        }

        /// <summary>
        /// Reads IsUserValidated from the login and treats a null login as not validated.
        /// </summary>
        private static bool IsUserAuthenticated(LWUser loginDetails)
        {
            bool isValidUser = false;
            if (loginDetails != null)
            {
                isValidUser = loginDetails.IsUserValidated;
            }
            return isValidUser;
        }

        /// <summary>
        /// Gets a sample informaiton in XML format
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <returns></returns>
        public string GetSampleInfo(string[] sampleNo)
        {
            // Loads the requested samples through SIMC with the session's credentials and returns
            // SIMC's XML for them. The array is passed straight to SIMC without checks, and any
            // exception, including one from a missing login, becomes a fault.
            string sampleXML = string.Empty;            
            try
            {              
                LWSIMCServer.SIMC objSIMC = new LWSIMCServer.SIMC(theLoginDetails.UserInitials, theLoginDetails.Password, theLoginDetails.DatabaseName, theLoginDetails.DatabaseType.ToString(), theLoginDetails.UserID, theLoginDetails.ConnectionString);
                objSIMC.LoadFromDatabase(sampleNo);
                sampleXML = objSIMC.SaveAsXML();
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return sampleXML;
        }

        /// <summary>
        /// Logs the samples to the database.
        /// </summary>
        /// <param name="inputXML"></param>
        /// <returns></returns>
        public string[] LoginSample(string inputXML)
        {
            // Loads the client's sample XML into a new SIMC object and clears the
            // ReportAllComponents flag on each assigned analysis. It then saves and returns the
            // strings that SaveChangesToDatabase reports.
            string[] loginResult;
           
            try
            {
                // Load sample data from SIMC
                LWSIMCServer.SIMC objSIMC = new LWSIMCServer.SIMC(theLoginDetails.UserInitials, theLoginDetails.Password, theLoginDetails.DatabaseName, theLoginDetails.DatabaseType.ToString(), theLoginDetails.UserID, theLoginDetails.ConnectionString);
                // Save hSec from login because LoadFromXML() will overwrite it.
                objSIMC.TheUserInfo.HSec = theLoginDetails.HSec;
                // Must follow the HSec assignment above and come before the flag reset below,
                // since the loop acts on the samples this call loads.
                objSIMC.LoadFromXML(inputXML);
                // Before saving, turn off ReportComponents flag otherwise sample will login because LW 5
                // automatically sets ReportComponents to true on save when it recognizes that a mixture was
                // entered by the user, and this behaviour will break 2.4x in which the user selects ReportComponents
                // in an upstream state which governs whether mixtures will be laid down directly when entered
                // here.
                foreach (LWSIMCServer.Sample s in objSIMC.SampGroup.Samps)
                {
                    // ToList copies the matching analyses before ForEach changes them. Three
                    // analyses with two flagged end with all three set to false.
                    s.Analyses.Where<LWSIMCServer.AssignedAnalysis>(p => p.ReportAllComponents == true).ToList<LWSIMCServer.AssignedAnalysis>().ForEach(c => c.ReportAllComponents = false);
                }

                // SIMC's result array is returned as is, with nothing added by this service.
                loginResult = objSIMC.SaveChangesToDatabase();
                objSIMC = null;

                
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return loginResult;
        }

        /// <summary>
        /// Sets the login details
        /// </summary>
        /// <param name="loginDetails"></param> 
        public void SetLoginDetails(LWUser loginDetails)
        {
            // Must run first in each session; a second call replaces the login used by every later
            // call in that session. Passing null returns the service to the not-logged-in state.
            theLoginDetails = loginDetails;
        }

        /// <summary>
        /// Gets the last accessed sample template for the loggin in user.
        /// </summary>
        /// <returns>XML containing the last accessed sample template</returns>
        public string GetLastAccessedSampleTemplate()
        {
            // Reads the per-user row written by SaveLastUsedSampleTemplate, keyed by KEY1 'CNF',
            // KEY2 'SAMPLELOGINTEMPLATE' and the user's initials in KEY3.
            string lastAccessedSampleTemplate = string.Empty;
            Database theDatabase = null;
            try
            {
                theDatabase = CreateDatabase();

                if (theDatabase != null)
                {
                    string query = "SELECT DATA FROM DATASTORE WHERE KEY1 ='CNF' AND KEY2 ='SAMPLELOGINTEMPLATE' AND KEY3 = '" + theLoginDetails.UserInitials + "' ";
                    // Because of the direct cast, no matching row gives null rather than the empty
                    // default, and a NULL DATA value (DBNull) throws an InvalidCastException that
                    // is reported as a fault. The value is the small app XML that
                    // SaveLastUsedSampleTemplate stores, not a template body.
                    lastAccessedSampleTemplate = (string)theDatabase.ExecuteScalar(CommandType.Text, query);
                }
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }

            return lastAccessedSampleTemplate;
        }

        /// <summary>
        /// Gets the location code list in XML format.
        /// </summary>
        /// <returns>XML containing the location code list</returns>
        public string GetLocationCodeList()
        {
            // Reads every LOCLIST row ordered by code and returns LocationCodes with one
            // LocationCode child per row, each holding LOCCODE and DESCR elements. A null database
            // gives an empty LocationCodes element.
            Database theDatabase = null;
            XElement locationCodeElement = new XElement("LocationCodes");
            StringBuilder sqlStrBld = new StringBuilder();

            try
            {
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    sqlStrBld.Append("SELECT LOCCODE, DESCR FROM LOCLIST ORDER BY LOCCODE");
                    // The using block disposes the reader, which closes it before the method
                    // returns.
                    using (IDataReader reader = theDatabase.ExecuteReader(CommandType.Text, sqlStrBld.ToString()))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // reader[0] and reader[1] follow the SELECT column order, so
                                // LOCCODE must stay first and DESCR second. XElement escapes
                                // markup characters in the values itself.
                                XElement child = new XElement("LocationCode",
                                            new XElement("LOCCODE", reader[0]),
                                            new XElement("DESCR", reader[1]));
                                locationCodeElement.Add(child);
                            }
                        }
                    }
                }
            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", sqlStrBld.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = sqlStrBld.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            finally
            {
                theDatabase = null;
                sqlStrBld = null;
            }

            // XElement.ToString produces indented XML, so the result has line breaks between
            // elements.
            return locationCodeElement.ToString();
        }

        /// <summary>
        /// Gets the picklist data in XML format, naming the first two columns CODE and DESCR.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public string GetPickupListXML(string query)
        {
            // Same shape as GetPickListData, except that the first column is always emitted as
            // CODE and the second as DESCR, whatever their SQL names. Further columns keep their
            // own names.
            Database theDatabase = null;
            XmlDocument doc = new XmlDocument();
            XmlElement elem = doc.CreateElement("PickListData");

            try
            {
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    using (DataSet xmlData = theDatabase.ExecuteDataSet(CommandType.Text, query))
                    {
                        var val = string.Empty;
                        int counter = 0;
                        xmlData.Locale = System.Globalization.CultureInfo.CurrentCulture;
                        foreach (DataRow row in xmlData.Tables[0].Rows)
                        {
                            XmlElement rowElement = doc.CreateElement("Data");
                            // Reset for each row so the CODE and DESCR renaming applies to the
                            // first two columns of every row.
                            counter = 0;
                            foreach (DataColumn column in xmlData.Tables[0].Columns)
                            {
                                val = string.Empty;
                                XmlElement columnElement;
                                if (counter == 0)
                                {
                                    columnElement = doc.CreateElement("CODE");
                                }
                                else if (counter == 1)
                                {
                                    columnElement = doc.CreateElement("DESCR");
                                }
                                else
                                {
                                    columnElement = doc.CreateElement(column.ColumnName);
                                }
                                val = row[column].ToString();
                                // Values are escaped by hand because they are assigned through
                                // InnerXml, which parses markup. '&' must be replaced first, or
                                // the '&' of a later '&lt;' would become '&amp;lt;'. For example,
                                // "a<b & c's" becomes "a&lt;b &amp; c&apos;s".
                                if (val.Contains('&'))
                                {
                                    val = val.Replace("&", "&amp;");
                                }

                                if (val.Contains("'"))
                                {
                                    val = val.Replace("'", "&apos;");
                                }
                                if (val.Contains(">"))
                                {
                                    val = val.Replace(">", "&gt;");
                                }
                                if (val.Contains("<"))
                                {
                                    val = val.Replace("<", "&lt;");
                                }

                                // InnerXml parses the escaped text back into plain characters, so
                                // the element's text equals the original column value.
                                columnElement.InnerXml = val;
                                rowElement.AppendChild(columnElement);
                                counter++;
                            }
                            elem.AppendChild(rowElement);
                        }
                    }
                }
                // Attached even when no query ran, so a null database yields an empty PickListData
                // element.
                doc.AppendChild(elem);

            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return doc.InnerXml; 
        }

        /// <summary>
        /// Gets the analysis code list based on the location code.
        /// </summary>
        /// <param name="locationCode">Indicates the location code</param>
        /// <returns>Returns the list of analysis codes</returns>
        public string[] GetAnalysisCodes(string locationCode)
        {
            // Returns the ACODE values configured for a location, ordered by LTESTNUM; an empty
            // code or a null database gives an empty array.
            List<string> analysisCodes = new List<string>();

            Database theDatabase = null;
            StringBuilder sqlStrBld = new StringBuilder();
            if (string.IsNullOrEmpty(locationCode))
            {
                return analysisCodes.ToArray();
            }
            try
            {
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    // The location is upper-cased and quote-doubled like template names, so
                    // "lab'1" becomes 'LAB''1'.
                    sqlStrBld.Append("SELECT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode.ToUpperInvariant().Replace("'", "''") + "' ORDER BY LTESTNUM");
                    using (IDataReader reader = theDatabase.ExecuteReader(CommandType.Text, sqlStrBld.ToString()))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                               // NULL codes become empty strings in the array.
                               analysisCodes.Add(reader[0].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", sqlStrBld.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = sqlStrBld.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            finally
            {
                theDatabase = null;
                sqlStrBld = null;
            }

            return analysisCodes.ToArray();
        }

        /// <summary>
        /// Gets the sample xml, which is used to update the sample status fields in client
        /// once the login completes successfully.
        /// </summary>
        /// <param name="sampleNos">Array of sample numbers</param>
        /// <param name="templateName">Name of the template</param>
        /// <returns>Returns the xml, which is used to update the sample status fields in client</returns>
        public string GetSampleLoginStatus(string[] sampleNos, string templateName)
        {
            // Builds the status XML for logged samples. It reads the named template and collects
            // the field names under /Template/LoggedSampleStatusConfiguration/Field. It then
            // selects those columns plus SAMPLE.SAMPNO for the given samples from SAMPLE joined to
            // SUSERFLDS. The output is SampleStatusFields with one Sample element per row and one
            // child per column.
            Database theDatabase = null;
            XmlDocument doc = new XmlDocument();
            string sampleNosValue = string.Empty;

            // A null array or an empty name returns the empty document's InnerXml, an empty
            // string; a template that cannot be found returns null instead.
            if (sampleNos == null || string.IsNullOrEmpty(templateName))
            {
                return doc.InnerXml;
            }

            try
            {
                // A fault from LoadTemplateData is caught below and wrapped once more.
                string template = LoadTemplateData(templateName);
                string fieldNamesSB = string.Empty;
                int counter = 0;
                if (string.IsNullOrEmpty(template))
                    return null;
                  
                doc.LoadXml(template);
                //Get the fields from the template....
                XmlNodeList tableDataNodeList = doc.SelectNodes("/Template/LoggedSampleStatusConfiguration/Field");
                foreach (XmlNode fieldNode in tableDataNodeList)
                {
                    if (counter == 0)
                    {
                        // Each field's first attribute, whatever its name, supplies a column name
                        // prefixed by a comma. Fields whose first attributes are STATUS and
                        // LOGDATE give ",STATUS,LOGDATE". A Field without attributes throws and
                        // becomes a fault; with no Field nodes, only SAMPNO is selected.
                        fieldNamesSB = "," + fieldNode.Attributes[0].Value;
                    }
                    else
                    {
                        fieldNamesSB = fieldNamesSB + "," + fieldNode.Attributes[0].Value;
                    }
                    counter++;
                }

                for (int i = 0; i < sampleNos.Length; i++)
                {
                    // Sample numbers are quote-doubled, with null treated as empty, and joined as
                    // literals: ["S1", "O'K"] becomes 'S1','O''K'.
                    string sampleNo = (sampleNos[i] ?? string.Empty).Replace("'", "''");
                    if (i == 0)
                    {
                        sampleNosValue = "'" + sampleNo + "'";
                    }
                    else
                    {
                        sampleNosValue = sampleNosValue + ",'" + sampleNo + "'";
                    }
                }

                // The document is replaced so the output holds only query results, not the
                // template. If the database is null, this empty document yields an empty string.
                doc = new XmlDocument();
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    // The inner join returns only samples that also have a SUSERFLDS row;
                    // requested numbers without one are absent from the output. With the example
                    // fields, the text starts "SELECT SAMPLE.SAMPNO ,STATUS,LOGDATE FROM".
                    string query = "SELECT SAMPLE.SAMPNO " + fieldNamesSB + " FROM SAMPLE, SUSERFLDS WHERE SAMPLE.SAMPNO = SUSERFLDS.SAMPNO AND SAMPLE.SAMPNO IN (" + sampleNosValue + ") ";
                    using (DataSet xmlData = theDatabase.ExecuteDataSet(CommandType.Text, query))
                    {
                        XmlElement elem = doc.CreateElement("SampleStatusFields");
                        xmlData.Locale = System.Globalization.CultureInfo.CurrentCulture;
                        foreach (DataRow row in xmlData.Tables[0].Rows)
                        {
                            XmlElement rowElement = doc.CreateElement("Sample");
                            string val;
                            foreach (DataColumn column in xmlData.Tables[0].Columns)
                            {
                                val = string.Empty;
                                XmlElement columnElement = doc.CreateElement(column.ColumnName);

                                val = row[column].ToString();
                                // Same hand escaping as in GetPickupListXML, with '&' first,
                                // because the value is assigned through InnerXml.
                                if (val.Contains('&'))
                                {
                                    val = val.Replace("&", "&amp;");
                                }
                                if (val.Contains("'"))
                                {
                                    val = val.Replace("'", "&apos;");
                                }
                                if (val.Contains(">"))
                                {
                                    val = val.Replace(">", "&gt;");
                                }
                                if (val.Contains("<"))
                                {
                                    val = val.Replace("<", "&lt;");
                                }

                                columnElement.InnerXml = val;
                                rowElement.AppendChild(columnElement);

                            }
                            elem.AppendChild(rowElement);

                        }
                        // The root is attached after all rows, inside the using block, so an empty
                        // result yields an empty SampleStatusFields element.
                        doc.AppendChild(elem);
                    }
                }

            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return doc.InnerXml;
        }

        /// <summary>
        /// This method saves the last used sample login template for logged in user.
        /// </summary>
        /// <param name="templateName">Template name that should be saved</param>
        /// <returns>true - if save successful, false - otherwise</returns>
        public bool SaveLastUsedSampleTemplate(string templateName)
        {
            // Stores the user's last used template name as <app
            // name="SampleLogin"><LastUsedTemplate>name</LastUsedTemplate></app>. The row sits in
            // DATASTORE under 'CNF', 'SAMPLELOGINTEMPLATE' and the user's initials; it is updated
            // if present and inserted otherwise. GetLastAccessedSampleTemplate reads the same row.
            bool saveSucceeded = false;
            StringBuilder storedProc = new StringBuilder();
            Database theDatabase = null;

            try
            {
                // XElement escapes the name, so quotes or angle brackets in it are stored as
                // escaped text inside LastUsedTemplate.
                XElement templateData = new XElement("app",
                                   new XAttribute("name", "SampleLogin"),
                                   new XElement("LastUsedTemplate", templateName)
                                   );
                theDatabase = CreateDatabase();

                if (theDatabase != null)
                {
                    //Check whether this "user config" exists or not
                    storedProc.Length = 0;
                    // One row per set of user initials; the count decides between UPDATE and
                    // INSERT.
                    storedProc.Append("SELECT  COUNT(*)  FROM DATASTORE WHERE KEY1='CNF' AND KEY2='SAMPLELOGINTEMPLATE' AND KEY3='" + theLoginDetails.UserInitials + "'");
                    object retObject = theDatabase.ExecuteScalar(CommandType.Text, storedProc.ToString());

                    if (retObject != null && Convert.ToInt32(retObject, System.Globalization.CultureInfo.InvariantCulture) > 0)
                    {
                        //User Config with the same name
                        storedProc.Length = 0;
                        storedProc.Append("UPDATE DATASTORE SET DATETIME_MODIFIED = " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ", ");
                        storedProc.Append("MODIFIED_BY ='" + theLoginDetails.UserInitials + "', ");
                        storedProc.Append(" DATA = ? ");
                        storedProc.Append("WHERE KEY1 = 'CNF' AND KEY2= 'SAMPLELOGINTEMPLATE' AND KEY3= '" + theLoginDetails.UserInitials + "'");

                    }
                    else
                    {
                        //First time config save
                        storedProc.Length = 0;
                        // Unlike the template inserts, this row starts at VERSION '1', sets no
                        // CURRENT_STATE, and lists DATA last, so the '?' marker is the final
                        // value.
                        storedProc.Append("INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATETIME_CREATED, CREATED_BY, DATETIME_MODIFIED, MODIFIED_BY, HSEC, DATA) VALUES ( ");
                        storedProc.Append("'CNF', 'SAMPLELOGINTEMPLATE', ");
                        storedProc.Append("'" + theLoginDetails.UserInitials + "', '1', ");
                        storedProc.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("'" + theLoginDetails.UserInitials + "', ");
                        storedProc.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("'" + theLoginDetails.UserInitials + "', ");
                        storedProc.Append("'" + theLoginDetails.HSec + "', ? )");

                    }

                    //Use parameterized query to save data
                    DbCommand unparameterQueryCmd = theDatabase.GetSqlStringCommand(storedProc.ToString());
                    unparameterQueryCmd.CommandType = CommandType.Text;

                    // The parameter comes from the command's own factory, which yields the
                    // provider's parameter type. The other save methods construct an
                    // OleDbParameter directly, which matches because CreateDatabase always uses
                    // the OLE DB factory.
                    DbParameter parameter = unparameterQueryCmd.CreateParameter();
                    parameter.Value = templateData.ToString();
                    unparameterQueryCmd.Parameters.Add(parameter);

                    theDatabase.ExecuteNonQuery(unparameterQueryCmd);
                    saveSucceeded = true;

                }
            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", storedProc.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = storedProc.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            finally
            {
                theDatabase = null;
            }
            return saveSucceeded;
        }

        /// <summary>
        /// Gets the maximum number of samples allowed for a login.
        /// </summary>
        /// <returns>Max number of samples.</returns>
        public int GetNoOfMaxSamplesForLogin()
        {
            // Zero means no setting was found. It is returned for a null database, a missing
            // SAMPLELOGIN_MAX_SAMPLES row, or a NULL value.
            int maxSamples = 0;
            Database theDatabase = null;
            try
            {
                theDatabase = CreateDatabase();

                if (theDatabase != null)
                {
                    string query = "SELECT SYSMGRLVAL FROM SYSMGR WHERE SYSMGROPT='SAMPLELOGIN_MAX_SAMPLES'";
                    object retObject = theDatabase.ExecuteScalar(CommandType.Text, query);

                    if (retObject != null && retObject != DBNull.Value)
                    {
                        // The value is converted with the current culture: text "50" gives 50,
                        // while non-numeric text throws a FormatException that becomes a fault.
                        maxSamples = Convert.ToInt32(retObject, System.Globalization.CultureInfo.CurrentCulture);
                    }
                }   
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }

            return maxSamples;
        }

        /// <summary>
        /// Get the login date time configuration parameter details from the config datastore.
        /// </summary>
        /// <returns>Returns login date time configuratino details saved in ocnfig datastore.
        /// Returns null if the required records are not found in config datastore.</returns>
        public XElement GetLoginDateTimeConfigurationDetails()
        {
            // Reads the DEFAULT 'SLDTCONFIG' row under KEY1 'CONFIG' and parses its DATA as XML.
            // Null is returned when the row is missing or DATA is NULL.
            StringBuilder query = new StringBuilder();
            XElement loginDateTimeData = null;
            try
            {
                // This result is used without a null check, so a null database leads to a
                // NullReferenceException that is reported as a fault.
                Database loginDateTimeDBRef = CreateDatabase();
                query.Append("SELECT Data FROM DATASTORE WHERE KEY1 = 'CONFIG' AND KEY2 = 'SLDTCONFIG' AND KEY3 = 'DEFAULT'");
                //Following should return a nonempty value, since its a default config.
                object retVal = loginDateTimeDBRef.ExecuteScalar(CommandType.Text, query.ToString());
                if (retVal != null && retVal != DBNull.Value)
                {
                    // Convert.ToString here uses the current culture; text that is not well-formed
                    // XML makes XElement.Parse throw, which is also reported as a fault.
                    return XElement.Parse(Convert.ToString(retVal));
                }
            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", query.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = query.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return loginDateTimeData;
        }

        /// <summary>
        /// Renames the existing template name to new name
        /// </summary>
        /// <param name="existingTemplateName">string containing the existing template name</param>
        /// <param name="renameTemplateName">string containing the renamed template name</param>
        /// <returns>True if the template is renamed, false otherwise</returns>
        public bool RenameTemplateName(string existingTemplateName, string renameTemplateName)
        {                        
            // Changes KEY3 of sample-login template rows from one name to another; both names are
            // upper-cased and quote-doubled.
            bool isRenamed = false;
            Database theDatabase = null;
            StringBuilder storedProc = new StringBuilder();
            // Only the new name is checked here. A null existing name throws at ToUpperInvariant
            // below and becomes a fault.
            if (string.IsNullOrEmpty(renameTemplateName))
            {
                return isRenamed;
            }
            renameTemplateName = renameTemplateName.Replace("'", "''");
            try
            {
                //Create DB, 
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    //Rename existing template name
                    storedProc.Length = 0;
                    storedProc.Append("UPDATE DATASTORE SET ");
                    // KEY2 is not part of the match, so rows with the old name are renamed for
                    // every owner. No lookup is made for a row that already has the new name.
                    storedProc.Append("KEY3 = '" + renameTemplateName.ToUpperInvariant() + "'");
                    storedProc.Append("WHERE KEY1 = 'WSLTEST' AND ");
                    storedProc.Append("KEY3='" + existingTemplateName.ToUpperInvariant().Replace("'", "''") + "'");
                    DbCommand unparameterQueryCmd = theDatabase.GetSqlStringCommand(storedProc.ToString());
                    // A plain text command with no parameters, since every value is written as a
                    // literal.
                    theDatabase.ExecuteNonQuery(unparameterQueryCmd);
                    // True means the UPDATE ran, even if no row had the old name.
                    isRenamed = true;                    
                }                
            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", storedProc.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = storedProc.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return isRenamed;
        }

        /// <summary>
        /// Saves the sample login user context
        /// </summary>
        /// <param name="userContext">User context</param>
        /// <returns>True if the user context is successfully saved, false otherwise</returns>
        public bool SaveSampleLoginUserContext(string userContext)
        {
            // Upserts the client's context XML in URESOURCE under URTYPE 'SMPLOGIN', URVALUE
            // 'CONTEXT' and the session's numeric UserID. GetSampleLoginUserContext reads it back.
            bool isSaved = false;
            Database theDatabase = null;
            StringBuilder storedProc = new StringBuilder();
            try
            {
                //Create DB, 
                theDatabase = CreateDatabase();
                // "<CONTEXT />" counts as empty and returns false without writing; there is no
                // other emptiness check on userContext.
                if (theDatabase != null && userContext != "<CONTEXT />")
                {
                    //Check whether user config exists for the logged user or not.
                    //If exist update the record, else create it.
                    storedProc.Length = 0;
                    // UserID is appended as a bare number, so UNUMBER is compared as a number, not
                    // as a quoted literal.
                    storedProc.Append("SELECT COUNT(*) FROM URESOURCE WHERE URTYPE= 'SMPLOGIN' AND URVALUE = 'CONTEXT' AND UNUMBER =" + theLoginDetails.UserID);
                    object retObject = theDatabase.ExecuteScalar(CommandType.Text, storedProc.ToString());

                    if (retObject != null && Convert.ToInt32(retObject, System.Globalization.CultureInfo.InvariantCulture) > 0)
                    {
                        //User context already saved for the logged user
                        storedProc.Length = 0;
                        storedProc.Append("UPDATE URESOURCE SET ");
                        storedProc.Append("UNUMBER =" + theLoginDetails.UserID + ",");
                        storedProc.Append("UMODDATE = " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("hSec =" + theLoginDetails.HSec + ",");
                        storedProc.Append("URDATA = ? ");
                        storedProc.Append("WHERE URTYPE= 'SMPLOGIN' AND URVALUE = 'CONTEXT' AND UNUMBER =" + theLoginDetails.UserID);
                    }
                    else
                    {
                        //First time user config saved for the logged user
                        storedProc.Length = 0;
                        // The value order matches the column list: UNUMBER, URTYPE, URVALUE,
                        // UMODDATE, hSec, then the '?' for URDATA.
                        storedProc.Append("INSERT INTO URESOURCE (UNUMBER, URTYPE, URVALUE, UMODDATE, hSec, URDATA) VALUES( ");
                        storedProc.Append(theLoginDetails.UserID + ",");
                        storedProc.Append("'SMPLOGIN', 'CONTEXT',");
                        storedProc.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + ",");
                        storedProc.Append("'" + theLoginDetails.HSec + "',");
                        storedProc.Append("?");                        
                        storedProc.Append(" )");
                    }

                    //Use parameterized query to save data
                    DbCommand unparameterQueryCmd = theDatabase.GetSqlStringCommand(storedProc.ToString());
                    System.Data.OleDb.OleDbParameter parameter = new System.Data.OleDb.OleDbParameter();
                    parameter.Value = userContext;
                    unparameterQueryCmd.Parameters.Add(parameter);

                    theDatabase.ExecuteNonQuery(unparameterQueryCmd);
                    isSaved = true;
                }

            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", storedProc.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = storedProc.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return isSaved;
        }

        /// <summary>
        /// Gets the sample login use context
        /// </summary>        
        /// <returns>Returns user context</returns>
        public string GetSampleLoginUserContext()
        {
            // Reads URDATA for the session user's SMPLOGIN/CONTEXT row; the result is empty when
            // the row is absent or URDATA is NULL.
            string userContext = string.Empty;
            Database theDatabase = null;
            StringBuilder query = new StringBuilder();
            try
            {
                //Create DB
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    query.Append("SELECT URDATA FROM URESOURCE WHERE URTYPE = 'SMPLOGIN' AND URVALUE = 'CONTEXT' AND UNUMBER = " + theLoginDetails.UserID);
                    object retVal = theDatabase.ExecuteScalar(CommandType.Text, query.ToString());
                    if (retVal != null && retVal != DBNull.Value)
                    {
                        userContext = Convert.ToString(retVal, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception dbException)
            {
                if (dbException.Data.Contains("LASTSQL") == false)
                {
                    dbException.Data.Add("LASTSQL", query.ToString());
                }
                else if (dbException.Data["LASTSQL"] == null)
                {
                    dbException.Data["LASTSQL"] = query.ToString();
                }
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return userContext;
        }
                
        /// <summary>
        /// Gets the available owner list
        /// </summary>        
        /// <returns>Returns list of owners</returns>
        public IList<string> GetOwnerList()
        {
            // Returns every GROUPNAME in OGROUPS; with no ORDER BY, the order is whatever the
            // database returns.
            IList<string> ownerList = new List<string>();
            Database theDatabase = null;
            try
            {
                theDatabase = CreateDatabase();
                if(theDatabase != null)
                {
                    string query = "SELECT GROUPNAME FROM OGROUPS";                    
                    using(DataSet tempData = theDatabase.ExecuteDataSet(CommandType.Text, query))
                    {
                        tempData.Locale = System.Globalization.CultureInfo.CurrentCulture;
                        foreach(DataRow row in tempData.Tables[0].Rows)
                        {
                            ownerList.Add(row[0].ToString());                                
                        }
                    }
                }
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return ownerList;
        }

        /// <summary>
        /// Gets the template owner name
        /// </summary>
        /// <param name="templateName">Template Name</param>
        /// <returns>Returns the template owner name, empty if not found</returns>
        public string GetTemplateOwner(string templateName)
        {
            // Returns KEY2 of the first WSLTEST row with this name. That is the upper-cased owner
            // for templates saved by SaveTemplateWithOwner, or 'USERFLDS' for those saved by
            // SaveTemplate. The result is empty when no row matches or the name is empty.
            Database theDatabase = null;
            string query = string.Empty;
            string templateOwner = string.Empty;
            if (string.IsNullOrEmpty(templateName))
            {
                return templateOwner;
            }
            try
            {
                //Create DB
                theDatabase = CreateDatabase();
                if (theDatabase != null)
                {
                    query = "SELECT KEY2 FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY3='" + templateName.ToUpperInvariant().Replace("'", "''") + "'";
                    object retVal = theDatabase.ExecuteScalar(CommandType.Text, query);
                    if (retVal != null && retVal != DBNull.Value)
                    {
                        templateOwner = Convert.ToString(retVal, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception dbException)
            {
                throw new FaultException<LWSampleServiceContracts.LWServiceFaultException>(LWSampleServiceContracts.LWServiceFaultException.GetLWFaultException(dbException), new FaultReason(new FaultReasonText(dbException.Message, System.Globalization.CultureInfo.InvariantCulture)));
            }
            return templateOwner;

        }

    }
}
