/*
 * Records changed property values for an audit trail and reads audit rows back for display. The
 * Add overloads reset the shared Property table, read per-object flags from LWObjects, turn empty
 * values into typed placeholders, let AddToTable append one row per change with a prompted or
 * silent reason, may prompt once for a common reason, and then hand the table to LWAudit. The read
 * methods query AUDITTRAIL in the dialect named by LogonInfo.DatabaseType and copy rows into
 * DatatableAuditViewer with placeholder numbers blanked. Flags and tables are instance fields that
 * carry over between calls on one factory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Globalization;
using System.Data.OleDb;
using System.Reflection;
using System.Linq;

namespace LWPlatform
{
    /// <summary>
    /// State moves between methods through fields rather than arguments: CheckConfig sets the audit
    /// flags, CheckNull sets IsNull and sPropertyDataType, AddToTable reads both and writes
    /// Property, and Add reads IsMultipleNull and bDialogResult afterwards. Each call rebuilds only
    /// the table schemas, so flags set by one call are still in place for the next call on the same
    /// instance.
    /// </summary>
    public class LWAuditFactory
    {
        /// <summary>
        /// The Add overloads take object types as plain strings, not as this enum; CheckConfig
        /// looks those strings up in the Object_Name column of LWObjects.
        /// </summary>
        public enum ObjectTypeEnum
        {
            SAMPLE,
            ANALYSIS,
            ANALYTE,
            LOCATIONCODE,
            SEEDREG,
            SEEDFEE,
            FEEDREG,
            FEEDTONN,
            FERTREG,
            FERTTONN,
            PERMIT,
            DISCHARGE,
            PARAMETER,
            CONTROL,
            DMR_SETUP,
            OTHER,
            PURCHASEREQUISITION,
            ITEM,
            INVENTORY,
            VENDOR,
            TESTKITUSAGERULE,
            CINV_STORAGELOCATION,
            TEST_KIT
        }


        /// <summary>
        /// Type names are matched as text. CheckNull upper-cases the name before its switch, while
        /// SetNullvalueTodefault matches it exactly, so only upper-case names get a placeholder
        /// there. TEXT, NUMBER and the ADT_ names have no case in either switch, and both switches
        /// also accept INTEGER, which is not a member here.
        /// </summary>
        public enum PropertyDataTypeEnum
        {
            STRING,
            CHAR,
            FLOAT,
            DECIMAL,
            INT,
            INT16,
            INT32,
            INT64,
            DATETIME,
            BYTE,
            DATE,
            DOUBLE,
            LONG,
            SINGLE,
            TEXT,
            // Names the web pages and PostResults pass to BusinessAuditMgmt, which stores them as
            // STRING, DATETIME and DECIMAL.
            String,
            ADT_STRING,
            ADT_DATETIME,
            ADT_REAL,
            NUMBER
        }
        #region "Variables"
        /// <summary>
        /// Holds the last LWObjects query built by CheckConfig; getAuditInfo and getAuditData
        /// declare their own local strSQL, which hides this field inside those methods.
        /// </summary>
        string strSQL = "";
        /// <summary>
        /// Configuration rows from LWObjects (Is_Audit_Trail_Required, Object_Name,
        /// Is_Audit_From_Null_Transaction) that CheckConfig searches per object. Each call replaces
        /// or refills it, and otherwise it keeps what an earlier call loaded.
        /// </summary>
        DataSet dsAudit = new DataSet(); 
        /// <summary>
        /// Upper-cased type name written by CheckNull and copied into the Property Type column by
        /// AddToTable, so AddToTable has to call CheckNull before it writes the row.
        /// </summary>
        string sPropertyDataType;
        /// <summary>
        /// Set by the Add overloads that take an object type and read by the dialogs and by
        /// LWAudit; overloads without that argument leave the previous value in place.
        /// </summary>
        string sObjectType ;
        string sObjectID;
        /// <summary>
        /// Reason from the last dialog or silent default; each AddToTable copies it into the Reason
        /// column of the row it just added.
        /// </summary>
        string sReason = "";
        /// <summary>
        /// Return slot of SetNullvalueTodefault. A type name with no case in that switch returns
        /// whatever this field held after the previous call.
        /// </summary>
        string sPropertyValue = "";
        /// <summary>
        /// Working table of changes for one Add call. CreatePropertyTable clears and reshapes it at
        /// the start of each Add overload, and Add(List, string, DataTable) returns this same
        /// object, so a caller holding it sees it emptied by the next Add on this instance.
        /// </summary>
        DataTable Property = new DataTable("Property");
        /// <summary>
        /// Result table of the read methods. SetMaxtoNull rebuilds it on every read, so a table
        /// returned earlier is overwritten by the next read on the same instance.
        /// </summary>
        DataTable DatatableAuditViewer = new DataTable("DatatableAuditViewer");
        /// <summary>
        /// Second change table with the Property schema minus Additional Info;
        /// CreatePropertyTableAuditDialog shapes it and AddToDataTable appends to it.
        /// </summary>
        DataTable PropertyAuditdialogchkconfig = new DataTable("PropertyAuditdialogchkconfig");
        /// <summary>
        /// Enterprise Library database from LogonInfo.CreateDatabase, reassigned by each method
        /// that queries through it.
        /// </summary>
        Database db;
        /// <summary>
        /// True when CheckNull found the original value to be a placeholder; CheckNull resets it to
        /// false before each check.
        /// </summary>
        bool IsNull = false;
        /// <summary>
        /// Per-object flag from LWObjects. When it is false, AddToTable never opens the per-value
        /// dialog and records the change silently.
        /// </summary>
        bool IsAuditTrailRequired = false;
        /// <summary>
        /// Per-object flag from LWObjects. When it is true, changes whose original value is a
        /// placeholder are still recorded, and the prompt-once dialog is shown even after such a
        /// change.
        /// </summary>
        bool IsAuditFromNullTransition = false;
        /// <summary>
        /// Set true by AddToTable whenever an original value is a placeholder. Nothing in the class
        /// sets it back to false, so once it is true on an instance it suppresses the prompt-once
        /// dialog unless IsAuditFromNullTransition is true.
        /// </summary>
        bool IsMultipleNull = false;
        /// <summary>
        /// Decides whether an Add call hands Property to LWAudit. AddToTable sets it true for a
        /// silent row or an accepted dialog and false for a cancelled one. It is not reset when Add
        /// starts, so a call that adds no rows uses the value left by an earlier call.
        /// </summary>
        bool bDialogResult = false;
        System.Globalization.CultureInfo Currentcultureinfo = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Set true right after LWAudit is constructed and false when the user cancels the
        /// prompt-once dialog; an exception, or a call that takes neither path, leaves the previous
        /// value.
        /// </summary>
        private bool bAuditTrailSuccess;
        /// <summary>
        /// Copied onto every frmAuditDialog before it is shown; it starts as true.
        /// </summary>
        private bool bAuditTrailCancelButtonVisible = true;


        /// <summary>
        /// Gets the audit trail success flag. if it is true audit trail is success.
        /// </summary>
        /// <value>The audit trail success.</value>
        public bool AuditTrailSuccess
        {
            get { return bAuditTrailSuccess; }
            set { bAuditTrailSuccess = value; }
        }

        /// <summary>
        /// Gets a value indicating whether [Audit Trail cancel button Visible Property].
        /// </summary>
        /// <value>
        /// <c>true</c> if [Audit Trail cancel button visible]; otherwise, <c>false</c>.
        /// </value>
        public bool AuditTrailCancelButtonVisible
        {
            get { return bAuditTrailCancelButtonVisible; }
            set { bAuditTrailCancelButtonVisible = value; }
        }


        #endregion
        #region "Mehod to Add data to Audit Table, generic"

        /// <summary>
        /// This method adds Audit entry to Audittrail table for data in Propertylist;
        /// </summary>
        /// <param name="propertyList"> must include data for Original Value, new value and property name</param>
        /// The object type passed here should be present in the LWObjects table
        /// <param name="bPrompted">set to true to allow Audittrail with Reason</param>
        /// <param name="ObjectType"> must be object type of datatype string
        /// <param name="bPromptOnce">set to true to display prompt only once for all the values
        public void Add(List<AuditProperty> propertyList, bool bPrompted,  string ObjectType, bool bPromptOnce, string ObjectID, string UserIntial)
        {

            // Unlike the other list overloads, this one does not call CheckConfig, so
            // IsAuditTrailRequired and IsAuditFromNullTransition keep whatever an earlier call
            // set, which is false on a new instance. With IsAuditTrailRequired false, AddToTable
            // records every change silently, and only the prompt-once dialog below can ask for a
            // reason.
            try
            {
                sObjectType = ObjectType;
                sObjectID = ObjectID;

                // Empties Property before any rows are added; without this, rows from the previous
                // call would be handed to LWAudit again.
                CreatePropertyTable();
                foreach (AuditProperty prop in propertyList)
                {
                    // An empty value becomes the typed placeholder so that CheckNull can recognise
                    // it. For example, an empty INT16 original becomes "32767", which CheckNull
                    // then reports as null.
                    if (prop.OriginalValue.CompareTo("") == 0)
                    {
                        prop.OriginalValue = SetNullvalueTodefault(prop.DataType.ToString());
                    }
                    if (prop.NewValue.CompareTo("") == 0)
                    {
                        prop.NewValue = SetNullvalueTodefault(prop.DataType.ToString());
                    }
                    // AddToTable skips values that are textually equal, so a pair that is empty on
                    // both sides turns into two identical placeholders and adds no row.
                    AddToTable(prop.PropertyName.ToString(), prop.DataType.ToString(), prop.OriginalValue, prop.NewValue, bPrompted, bPromptOnce, "", UserIntial);
                }

          

            
                // With bPromptOnce, AddToTable opens no per-value dialog, and the single dialog
                // below collects one reason for every row. Without it, the reasons AddToTable
                // already wrote stand as they are.
                if (bPromptOnce == true)
                {
                    // The common dialog is skipped once any original value was a placeholder,
                    // unless the object audits null transitions. The rows then keep the silent
                    // reason AddToTable gave them.
                    if (!(IsMultipleNull == true ) || (IsAuditFromNullTransition == true))
                    {
                        if ((bPrompted == true) && Property.Rows.Count != 0)
                        {
                            frmAuditDialog oDialogPopup = new frmAuditDialog(sObjectType, Property, UserIntial);
                            oDialogPopup.AuditTrailCancelButtonVisible = AuditTrailCancelButtonVisible;
                            if (oDialogPopup.ShowDialog() == DialogResult.OK)
                            {
                                sReason = oDialogPopup.Reason;
                                // Replaces the reason on every row with the one entered reason and
                                // relabels each row as attended. x runs from 1 to Count and
                                // indexes x - 1, which covers rows 0 to Count - 1.
                                for (int x = 1; x <= Property.Rows.Count; x++)
                                {

                                    Property.Rows[x - 1]["Reason"] = sReason;
                                    Property.Rows[x - 1]["Audit Type"] = Localize.GetLocalText(0, "Attended");
                                }
                                bDialogResult = true;
                            }
                            else
                            {
                                // Cancel returns before LWAudit is created, so nothing from this
                                // call is handed on.
                                bDialogResult = false;
                                AuditTrailSuccess = false;//AuditTrail cancel button is clicked 
                                return;
                            }
                        }
                    }
                }
                // LWAudit receives the whole table together with the object type, user and object
                // id stored by this call.
                if (bDialogResult)
                {
                    LWAudit oAudit = new LWAudit(Property, sObjectType, UserIntial, sObjectID);
                    AuditTrailSuccess = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged at information level and not rethrown; AuditTrailSuccess
                // then keeps its earlier value.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
        }
        #endregion
        #region "Mehod to Add data to Audit Table ORACLr"
        /// <summary>
        /// Maps a type name to the text stored in place of an empty value. STRING, CHAR and BYTE
        /// get "NULL", and the numeric and date types get a MaxValue formatted with the current
        /// culture. Matching is case-sensitive, and a name with no case returns the previous
        /// content of sPropertyValue. SetMaxtoNull uses the same mapping to recognise placeholders
        /// when it reads rows back.
        /// </summary>
        private string SetNullvalueTodefault(string auditPropertyDataType)
        {
            try
            {
                string strPropertyDataType = auditPropertyDataType;
                switch (strPropertyDataType)
                {
                    case "STRING":
                        sPropertyValue = "NULL";
                        break;
                    case "CHAR":
                        sPropertyValue = "NULL";
                        break;
                    case "FLOAT":
                        sPropertyValue = float.MaxValue.ToString();
                        break;
                    case "DECIMAL":
                        sPropertyValue = decimal.MaxValue.ToString();
                        break;
                    case "INT":
                        sPropertyValue = int.MaxValue.ToString();
                        break;
                    case "INT16":
                        sPropertyValue = Int16.MaxValue.ToString();
                        break;
                    case "INT32":
                        sPropertyValue = int.MaxValue.ToString();
                        break;
                    case "INT64":
                        sPropertyValue = Int64.MaxValue.ToString();
                        break;
                    // DateTime.MaxValue.ToString() follows the current culture, so a placeholder
                    // written under one culture may not match as text under another. CheckNull
                    // compares dates through ToString in the same way.
                    case "DATETIME":
                        sPropertyValue = DateTime.MaxValue.ToString();
                        break;
                    // INTEGER maps to the Int16 maximum, in line with CheckNull, which converts
                    // INTEGER with Convert.ToInt16.
                    case "INTEGER":
                        sPropertyValue = Int16.MaxValue.ToString();
                        break;
                    case "BYTE":
                        sPropertyValue = "NULL";
                        break;
                    case "DATE":
                        sPropertyValue = DateTime.MaxValue.ToString();
                        break;
                    case "DOUBLE":
                        sPropertyValue = Int64.MaxValue.ToString();
                        break;
                    case "LONG":
                        sPropertyValue = Int64.MaxValue.ToString();
                        break;
                    case "SINGLE":
                        sPropertyValue = float.MaxValue.ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
            return sPropertyValue;

        }
        #endregion
        #region "Method to Add data to Audit table DBMA"
        /// <summary>
        /// ///This is an overloaded method handling audit trail to be updated
        ///  mostly used in previous release. Has been modified to save audit entries to dataset
        /// </summary>
        /// <param name="propertyList"></param>
        /// <param name="bPrompted"></param>
        /// <param name="bPromptOnce"></param>
        public void Add(List<AuditProperty> propertyList, bool bPrompted, bool bPromptOnce, string UserIntial)
        {

            // Object type and id come from each AuditProperty, and CheckConfig looks them up, so
            // this overload sets neither sObjectType nor sObjectID. The dialog and LWAudit are
            // built from the table and the user alone.
            try
            {
                CreatePropertyTable();
                // CheckConfig fills Property and leaves the flags of the last object it looked up
                // in the fields that the checks below read.
                CheckConfig(propertyList, bPrompted, bPromptOnce, UserIntial);

                if (bPromptOnce == true)
                {
                    if (!(IsMultipleNull == true) || (IsAuditFromNullTransition == true))
                    {
                        if ((bPrompted == true) && Property.Rows.Count != 0)
                        {
                            frmAuditDialog oDialogPopup = new frmAuditDialog(Property, UserIntial);
                            oDialogPopup.AuditTrailCancelButtonVisible = AuditTrailCancelButtonVisible;
                            if (!(IsMultipleNull == true) || (IsAuditFromNullTransition == true))
                            {
                                if (oDialogPopup.ShowDialog() == DialogResult.OK)
                                {
                                    sReason = oDialogPopup.Reason;
                                    for (int x = 1; x <= Property.Rows.Count; x++)
                                    {

                                        Property.Rows[x - 1]["Reason"] = sReason;
                                        Property.Rows[x - 1]["Audit Type"] = Localize.GetLocalText(0, "Attended");
                                    }
                                    bDialogResult = true;
                                }
                                else
                                {
                                    bDialogResult = false;
                                    AuditTrailSuccess = false;//AuditTrail cancel button is clicked 
                                    return;
                                }
                            }
                        }
                    }
                }

                if (bDialogResult)
                {
                    // This LWAudit constructor takes no object type or id. Each row carries its
                    // own ObjectType and ObjectId, written by the object-aware AddToTable.
                    LWAudit oAudit = new LWAudit(Property, UserIntial);
                    AuditTrailSuccess = true;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
        }
        /// <summary>
        /// This method adds Audit entry to Audittrail table for data in Propertylist with the given Default Reason;
        /// </summary>
        /// <param name="propertyList"> must include data for Original Value, new value and property name</param>
        /// <param name="bPrompted">set to true to allow Audittrail with Reason</param>
        /// <param name="ObjectType"> must be object type of datatype string
        /// <param name="strDefaultReason"> must be the default reason name of datatype string
        /// <param name="bPromptOnce">set to true to display prompt only once for all the values
        public void Add(List<AuditProperty> propertyList, bool bPrompted, string ObjectType, bool bPromptOnce, string strDefaultReason, string ObjectID, string UserIntial)
        {

            // Works like the list overload that calls CheckConfig. When no reason was entered in a
            // dialog, it then puts strDefaultReason on the first row only and marks that row
            // silent; the other rows keep the reason AddToTable wrote.
            try
            {
                string Esignstatus = string.Empty;
                bool bReasonEntered = false;
                sObjectType = ObjectType;
                sObjectID = ObjectID;
                CreatePropertyTable();
                CheckConfig(propertyList, bPrompted, bPromptOnce, UserIntial);
                if (bPromptOnce == true)
                {
                    if (!(IsMultipleNull == true) || (IsAuditFromNullTransition == true))
                    {
                        if ((bPrompted == true) && Property.Rows.Count != 0)
                        {
                            frmAuditDialog oDialogPopup = new frmAuditDialog(sObjectType, Property, UserIntial);
                            oDialogPopup.AuditTrailCancelButtonVisible = AuditTrailCancelButtonVisible;
                            if (oDialogPopup.ShowDialog() == DialogResult.OK)
                            {
                                sReason = oDialogPopup.Reason;
                                for (int x = 1; x <= Property.Rows.Count; x++)
                                {

                                    Property.Rows[x - 1]["Reason"] = sReason;
                                    Property.Rows[x - 1]["Audit Type"] = Localize.GetLocalText(0, "Attended");
                                }
                                bDialogResult = true;
                                bReasonEntered = true;
                            }
                            else
                            {
                                bDialogResult = false;
                                AuditTrailSuccess = false;//AuditTrail cancel button is clicked 
                                return;
                            }
                        }
                    }
                }
                // With no recorded changes, Property.Rows[0] throws IndexOutOfRangeException,
                // which the catch logs, and no LWAudit is created. A blank default reason skips
                // this block.
                if (!bReasonEntered && Property.Rows[0] != null && strDefaultReason.Trim().Length != 0)
                {
                    // Example: "ESign:Approved" splits into "ESign" and "Approved", so Additional
                    // Info becomes "ESign" and Reason becomes "Approved". Text after a second
                    // colon is dropped. "ESign" with no colon has no second element, so
                    // seperator[1] throws into the catch. Split returns at least one element for
                    // any non-null string.
                    string[] seperator = strDefaultReason.Split(':');
                    if (seperator != null && seperator.Length > 0 && seperator[0] == "ESign")
                    {
                        Esignstatus = seperator[0];
                        strDefaultReason = seperator[1];
                        Property.Rows[0]["Additional Info"] = Esignstatus;
                    }
                    Property.Rows[0]["Reason"] = strDefaultReason;
                    // Silent marks a reason supplied by the caller rather than entered by the
                    // user.
                    Property.Rows[0]["Audit Type"] = Localize.GetLocalText(0, "Silent");
                    // Forces the hand-off to LWAudit even if AddToTable left bDialogResult false.
                    bDialogResult = true;
                }

                if (bDialogResult)
                {
                    LWAudit oAudit = new LWAudit(Property, sObjectType, UserIntial, sObjectID);
                    AuditTrailSuccess = true;
                }


            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
        }

        /// <summary>
        /// This method adds Audit entry to Audittrail table 
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <param name="OriginalValue"></param>
        /// <param name="NewValue"></param>
        /// <param name="PropertyType"></param>
        /// <param name="bPrompted"></param>
        /// <param name="ObjectType"></param>
        /// <param name="bPromptOnce"></param>
        /// <param name="ObjectID"></param>
        /// <param name="sReason"></param>
        /// <param name="UserIntial"></param>
        /// <param name="ConnectionString"></param>
        public void Add(string PropertyName, string OriginalValue, string NewValue, string PropertyType, bool bPrompted, string ObjectType, bool bPromptOnce, string ObjectID, string sReason, string UserIntial, string ConnectionString, bool ISDummyCheck)
        {

            // Works against an explicit OleDb connection string. It builds the table without
            // ObjectType and ObjectId columns, reads the flags for one object type, adds at most
            // one row, and passes the connection string to LWAudit and to error logging. The
            // sReason argument serves as the default reason for a silent row.
            try
            {

                sObjectType = ObjectType;
                sObjectID = ObjectID;
                // This schema lacks ObjectType and ObjectId. The single-property AddToTable below
                // writes Property Name, Property Type, Old Value, New Value, Audit Type and
                // Reason, all of which this schema has.
                CreatePropertyTable(ConnectionString);

                // Sets IsAuditTrailRequired and IsAuditFromNullTransition for this object type
                // before AddToTable reads them.
                CheckConfig(sObjectType, ConnectionString);

                AddToTable(PropertyName, PropertyType, OriginalValue, NewValue, bPrompted, bPromptOnce, sReason, UserIntial, ConnectionString);
                if (bPromptOnce == true)
                {
                    if (!(IsMultipleNull == true) || (IsAuditFromNullTransition == true))
                    {
                        if ((bPrompted == true) && Property.Rows.Count != 0)
                        {
                            frmAuditDialog oDialogPopup = new frmAuditDialog(sObjectType, Property, UserIntial);
                            oDialogPopup.AuditTrailCancelButtonVisible = AuditTrailCancelButtonVisible;
                            if (oDialogPopup.ShowDialog() == DialogResult.OK)
                            {
                                // Assigns the parameter sReason, not the field; the loop below
                                // writes the entered text straight into the rows.
                                sReason = oDialogPopup.Reason;
                                for (int x = 1; x <= Property.Rows.Count; x++)
                                {

                                    Property.Rows[x - 1]["Reason"] = sReason;
                                    Property.Rows[x - 1]["Audit Type"] = Localize.GetLocalText(0, "Attended");
                                }
                                bDialogResult = true;
                            }
                            else
                            {
                                bDialogResult = false;
                                AuditTrailSuccess = false;//AuditTrail cancel button is clicked 
                                return;
                            }
                        }
                    }
                }
                if (bDialogResult)
                {
                    LWAudit oAudit = new LWAudit(Property, sObjectType, UserIntial, sObjectID, ConnectionString);
                    AuditTrailSuccess = true;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "Add", ConnectionString);
            }
        }
        #endregion
        #region "Mehod to check audit configuration for data in Propertylist; audit with single reason for multiple values"
        /// <summary>
        /// This method  brings pop up window with the reason dropdown;
        /// </summary>
        /// <param name="UserIntial">REquires user intial </param>
        /// <returns>returns audit information in the form of datatable</returns> 
        public DataTable Add(List<AuditProperty> propertyList, string UserIntial, DataTable dtLWObjects=  null)
        {

            // Collects changes without any dialog. CheckConfig runs with bPrompted false, so every
            // audited change is recorded silently with the localized silent reason, and the filled
            // table is returned for the caller to store. Passing dtLWObjects makes CheckConfig
            // filter that table instead of querying LWObjects. Null is returned only when an
            // exception reaches the catch.
            try
            {

                CreatePropertyTable();
                CheckConfig(propertyList, false, false, UserIntial, dtLWObjects);

                // Returns the shared field, not a copy; the next Add on this instance clears it.
                return Property;

            }

            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
            return null;
        }

        /// <summary>
        /// This method   returns audit information in form of datatable
        /// </summary>
        /// <param name="strObjectType">OBjecttype is required </param>
        /// <param name="strObjectID">ObjectID is required </param>
        /// <returns></returns> 
        public DataTable getAuditInfo(string strObjectType, string strObjectID)
        {
            DataTable dtAuditInfoold = new DataTable();
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            // Builds a select over AUDITTRAIL in the dialect named by LogonInfo.DatabaseType. The
            // SQL Server and Oracle forms add STRCHANGEDATETIME, the change time cut down to its
            // date, next to the full CHANGEDATETIME. Filters are prefix matches, and the result is
            // copied into DatatableAuditViewer with placeholder numbers blanked.
            try
            {
                if (LogonInfo.DatabaseType.ToUpper() == "MSACCESS")
                {
                    strSQL.Append("Select OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE from AUDITTRAIL where ");
                }
                if (LogonInfo.DatabaseType.ToUpper() == "SQLSERVER")
                {
                    // CONVERT with style 101 turns CHANGEDATETIME into mm/dd/yyyy text and back to
                    // a date, which drops the time of day; a change at 14:30 becomes midnight of
                    // the same day. The Oracle form does the same with TO_CHAR and TO_DATE.
                    strSQL.Append("Select OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,CONVERT(DATETIME, CONVERT(varchar(10), CHANGEDATETIME, 101), 101) AS STRCHANGEDATETIME, CHANGEDATETIME, PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE from AUDITTRAIL where ");
                }
                if (LogonInfo.DatabaseType.ToUpper() == "ORACLE")
                {
                    strSQL.Append("Select OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,TO_DATE(TO_CHAR(CHANGEDATETIME, 'mm/dd/yyyy'),'MM/DD/YYYY') AS STRCHANGEDATETIME, CHANGEDATETIME ,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE from AUDITTRAIL where ");
                }

                db = LogonInfo.CreateDatabase();

                // Both filters empty means no filter, so the unfiltered overload runs instead, and
                // its result is returned directly.
                if (strObjectType == "" && strObjectID == "")
                {
                    return getAuditInfo(); 
                }
                else if (strObjectType != "" && strObjectID != "")
                {
                    // LIKE with a trailing % matches by prefix, so type "SAM" also returns rows
                    // for "SAMPLE". Doubling single quotes keeps a quote from the input inside the
                    // literal, while % and _ in the input still act as wildcards.
                    strSQL.Append("OBJECTTYPE LIKE '" + strObjectType.Replace("'", "''") + "%' and OBJECTID LIKE '" + strObjectID.Replace("'", "''") + "%'");
                }
                else
                {
                    if (strObjectType != "")
                        strSQL.Append("OBJECTTYPE LIKE '" + strObjectType.Replace("'", "''") + "%'");
                    if (strObjectID != "")
                        strSQL.Append("OBJECTID LIKE '" + strObjectID.Replace("'", "''") + "%'");
                }


                // Only the first table of the result is kept. Disposing the DataSet afterwards
                // does not clear that DataTable, which stays readable.
                using (DataSet dsTmp = db.ExecuteDataSet(CommandType.Text, strSQL.ToString()))
                {
                    dtAuditInfoold = dsTmp.Tables[0];
                }
               

                SetMaxtoNull(dtAuditInfoold);
                return DatatableAuditViewer;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
                // On failure, whatever rows were loaded (none if the query itself failed) are
                // still converted, so the caller gets the viewer table rather than null.
                SetMaxtoNull(dtAuditInfoold);
                return DatatableAuditViewer;
            }
        }

        /// <summary>
        /// This method   returns audit information in form of datatable
        /// </summary>
        ///  <returns></returns> 
        public DataTable getAuditInfo()
        {
            DataTable dtAuditInfo = new DataTable();
            string strSQL = "";
            // Uses the same dialect choice as the filtered overload but has no WHERE clause, so
            // every AUDITTRAIL row is loaded and converted.
            try
            {
                if (LogonInfo.DatabaseType.ToUpper() == "MSACCESS")
                {
                    strSQL = "Select OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,CHANGEDATETIME ,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE from AUDITTRAIL";
                }
                if (LogonInfo.DatabaseType.ToUpper() == "SQLSERVER")
                {
                    strSQL = "Select OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,CONVERT(DATETIME, CONVERT(varchar(10), CHANGEDATETIME, 101), 101) AS STRCHANGEDATETIME, CHANGEDATETIME, PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE from AUDITTRAIL";
                }
                if (LogonInfo.DatabaseType.ToUpper() == "ORACLE")
                {
                    strSQL = "Select OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,TO_DATE(TO_CHAR(CHANGEDATETIME, 'mm/dd/yyyy'),'MM/DD/YYYY') AS STRCHANGEDATETIME, CHANGEDATETIME ,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE from AUDITTRAIL";
                }

                db = LogonInfo.CreateDatabase();

                using (DataSet dsTmp = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    dtAuditInfo = dsTmp.Tables[0];
                }

                SetMaxtoNull(dtAuditInfo);
                return DatatableAuditViewer;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
                SetMaxtoNull(dtAuditInfo);
                return DatatableAuditViewer;
            }
        }

        /// <summary>
        /// This method   returns Number of records .XmlAuditResults returns the audit information in the form of XML
        /// </summary>
        /// <param name="strObjectType">OBJECTTYPE is required</param>
        /// <param name="strObjectID">OBJECTID is required</param>
        /// <param name="XMLAuditResults">string of  XMLAuditResults</param>
        /// <param name="strConnectionString">ConnectionString is required</param>
        /// <returns></returns>
        public int getAuditData(string strObjectType, string strObjectID, ref string XMLAuditResults, string strConnectionString)
        {
            string strSQL = "";
            System.IO.StringWriter oWriter = new System.IO.StringWriter();
            DataSet dsTmp = new DataSet();
            DataTable dtAuditInfoold = new DataTable();
            OleDbConnection Connection = null;
            OleDbDataAdapter Adapter = null;
            // Reads through OleDb on the given connection string instead of LogonInfo's database,
            // though the SQL dialect is still chosen by LogonInfo.DatabaseType. Filters here are
            // exact matches. SetMaxtoNull converts the rows, DatatableAuditViewer is serialized
            // into XMLAuditResults, and its row count is returned. On error the XML is cleared and
            // 0 is returned.
            try
            {
                // An empty connection string returns 0 at once and leaves XMLAuditResults as the
                // caller passed it; the finally block still runs but has no connection to close.
                if (strConnectionString != "")
                {
                    Connection = new OleDbConnection(strConnectionString);
                    Connection.Open();
                }
                else { return 0; }

                if (LogonInfo.DatabaseType.ToUpper() == "MSACCESS")
                {
                    strSQL = "Select OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,CHANGEDATETIME ,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE from AUDITTRAIL";
                }
                if (LogonInfo.DatabaseType.ToUpper() == "SQLSERVER")
                {
                    strSQL = "Select OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,CONVERT(DATETIME, CONVERT(varchar(10), CHANGEDATETIME, 101), 101) AS STRCHANGEDATETIME, CHANGEDATETIME, PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE from AUDITTRAIL";
                }
                if (LogonInfo.DatabaseType.ToUpper() == "ORACLE")
                {
                    strSQL = "Select OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,TO_DATE(TO_CHAR(CHANGEDATETIME, 'mm/dd/yyyy'),'MM/DD/YYYY') AS STRCHANGEDATETIME, CHANGEDATETIME ,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE from AUDITTRAIL";
                }

                // With both filters present the query gets WHERE ... and ...; otherwise the branch
                // below adds one WHERE clause per non-blank filter. Trim makes whitespace-only
                // arguments count as absent.
                if (!(strObjectType.Trim().Length == 0) && !(strObjectID.Trim().Length == 0))
                {
                    strSQL += " WHERE OBJECTTYPE = '" + strObjectType.Replace("'", "''") + "' and OBJECTID = '" + strObjectID.Replace("'", "''") + "'";
                }
                else
                {
                    if (!(strObjectType.Trim().Length == 0))
                    {
                        strSQL = strSQL + " WHERE OBJECTTYPE = '" + strObjectType.Replace("'", "''") + "'";
                    }
                    if (!(strObjectID.Trim().Length == 0))
                    {
                        strSQL = strSQL + " WHERE OBJECTID = '" + strObjectID.Replace("'", "''") + "'";
                    }
                }

                Adapter = new OleDbDataAdapter(strSQL, Connection);
                Adapter.Fill(dsTmp);
                dtAuditInfoold = dsTmp.Tables[0];
                dtAuditInfoold.TableName = "Audit";
                dtAuditInfoold.DataSet.DataSetName = "AuditTrail";
                SetMaxtoNull(dtAuditInfoold);
                // DataTable.WriteXml with only a writer writes the rows without an inline schema,
                // so the XML carries the data only.
                DatatableAuditViewer.WriteXml(oWriter);
                XMLAuditResults = oWriter.ToString();
                return DatatableAuditViewer.Rows.Count;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.NORMAL.ToString());
                XMLAuditResults = "";
                return 0;
            }
            finally
            {
                // The connection is closed on success, on failure and after the early return.
                if (Connection != null)
                    Connection.Close();
            }
        }

        /// <summary>
        ///  This method   returns  true or false based on record availability
        /// </summary>
        /// <param name="strObjectType">OBJECTTYPE is required</param>
        /// <param name="strObjectID">strObjectID is required</param>
        /// <returns></returns>
        public bool IsAuditInfoAvailiable(string strObjectType, string strObjectID)
        {
            // Reports whether at least one AUDITTRAIL row has the exact object type, the exact id,
            // or both. ExecuteScalar yields the first column of the first row, or null when no row
            // matches, so any match returns true. Errors are logged and reported as false.
            try
            {
                System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                strSQL.Append("Select OBJECTID from AUDITTRAIL where ");
                db = LogonInfo.CreateDatabase();
                // Reached after the WHERE keyword is appended; returning here with both arguments
                // empty means the unfinished query is never run.
                if (strObjectType == "" && strObjectID == "")
                {
                    return false;
                }
                else if (strObjectType != "" && strObjectID != "")
                {
                    strSQL.Append("OBJECTTYPE = '" + strObjectType.Replace("'", "''") + "' and OBJECTID = '" + strObjectID.Replace("'", "''") + "'");
                }
                else
                {
                    if (strObjectType != "")
                        strSQL.Append("OBJECTTYPE = '" + strObjectType.Replace("'", "''") + "'");
                    if (strObjectID != "")
                        strSQL.Append("OBJECTID = '" + strObjectID.Replace("'", "''") + "'");
                }

                object Count = db.ExecuteScalar(CommandType.Text, strSQL.ToString());
                if (Count != null)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
                return false;
            }
        }

        /// <summary>
        /// This method adds Audit entry to Audittrail table for data in Propertylist;
        /// </summary>
        /// <param name="propertyList"> must include data for OBJECT Type,ObjectID,Original Value, new value and property name</param>
        ///  <param name="bPrompted">set to true to allow Audittrail with Reason</param>
        /// <param name="bPromptOnce">set to true to display prompt only once for all the values</param>
        /// <param name="UserIntial">Requires user  intial </param>
        void CheckConfig(List<AuditProperty> Propertycheckconfig, bool bPrompted, bool bPromptOnce, string UserIntial, DataTable dtLWObjects = null)
        {

            // Loads the LWObjects flags for every distinct object type in the list. Then, for each
            // property, it sets the flags of that property's object, fills empty values with
            // placeholders and calls the object-aware AddToTable. An object type may carry a
            // suffix after '|': only the part before it is looked up, while the full text goes
            // into the row's ObjectType.
            int j = 1;
            string strtablename = "";
            string tablename;
            var UniqueNames = Propertycheckconfig.Select(p => new { p.ObjectType }).Distinct();
            // Builds one filter for all types. For "SAMPLE|A" and "ANALYSIS" it yields
            // Object_Name='SAMPLE' OR Object_Name='ANALYSIS'. j counts iterations so that " OR "
            // follows every clause except the last. Distinct works on the full type text, so
            // "SAMPLE|A" and "SAMPLE|B" give the same clause twice, which OR tolerates.
            foreach (var unque in UniqueNames)
            {
                if (unque.ObjectType.Contains("|"))
                {
                    tablename = unque.ObjectType.Split(new char[] { '|' })[0];
                }
                else
                {
                    tablename = unque.ObjectType;
                }
                // UniqueNames is a deferred query, so Count() runs Distinct again on each
                // iteration; it gives the same result each time because the list does not change
                // inside this loop.
                if (j == UniqueNames.Count())
                {
                    strtablename += "Object_Name='" + tablename.Trim().Replace("'", "''") + "'";
                }
                else
                {
                    strtablename += "Object_Name='" + tablename.Trim().Replace("'", "''") + "' OR ";
                }
                j = j + 1;
            }

            try
            {
                if (dtLWObjects != null)
                {
                    // DataTable.Select accepts the same Object_Name='x' OR ... syntax as the SQL
                    // WHERE, so one filter string serves both sources. When nothing matches,
                    // dsAudit keeps its previous content.
                    DataRow[] results = dtLWObjects.Select(strtablename);
                    if (results!= null && results.Length > 0)
                    {
                        dsAudit = new DataSet();
                        // Gives dsAudit its own table that holds only the matching rows, and
                        // leaves dtLWObjects unchanged.
                        DataTable dtSelectedDataTable = results.CopyToDataTable<DataRow>();
                        dsAudit.Tables.Add(dtSelectedDataTable);
                    }
                }
                else
                {
                    strSQL = "Select Is_Audit_Trail_Required,Object_Name,Is_Audit_From_Null_Transaction from LWObjects where " + strtablename;
                    db = LogonInfo.CreateDatabase();
                    dsAudit = db.ExecuteDataSet(CommandType.Text, strSQL);
                }

            }
            catch (Exception ex)
            {
                // A failed lookup is logged, and the loop below still runs against whatever
                // dsAudit holds.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
            DataRow[] lwobject;
            foreach (AuditProperty prop in Propertycheckconfig)
            {
                try
                {
                    if (prop.ObjectType.ToString().Contains("|"))
                    {
                        tablename = prop.ObjectType.ToString().Split(new char[] { '|' })[0];
                    }
                    else
                    {
                        tablename = prop.ObjectType.ToString();
                    }
                    // With no configuration rows, both flags are cleared and the property is
                    // skipped. A property whose object is missing from a non-empty result keeps
                    // the flags set for the previous property.
                    if (dsAudit!=null && dsAudit.Tables.Count > 0 && dsAudit.Tables[0].Rows.Count > 0)
                    {
                         lwobject = dsAudit.Tables[0].Select("Object_Name = '" + tablename.Replace("'", "''") + "'");
                        if (lwobject.Length > 0)
                        {
                            // The flag columns are compared as integers, so only a stored 1 counts
                            // as set. Convert.ToInt32 throws on DBNull, and the per-property catch
                            // logs that before moving on to the next property.
                            IsAuditTrailRequired = Convert.ToInt32(lwobject[0]["Is_Audit_Trail_Required"]) == 1 ? true : false;
                            IsAuditFromNullTransition = Convert.ToInt32(lwobject[0]["Is_Audit_From_Null_Transaction"]) == 1 ? true : false;

                            // Either flag lets the change through to AddToTable. AddToTable still
                            // drops a placeholder original unless IsAuditFromNullTransition is
                            // set, and it opens a dialog only when IsAuditTrailRequired is set.
                            if (IsAuditTrailRequired | IsAuditFromNullTransition)
                            {
                                // IsNullOrEmpty covers null as well as empty, so both become the
                                // placeholder for the property's type.
                                if (string.IsNullOrEmpty(prop.OriginalValue))
                                {
                                    prop.OriginalValue = SetNullvalueTodefault(prop.DataType.ToString());
                                }
                                if (string.IsNullOrEmpty(prop.NewValue))
                                {
                                    prop.NewValue = SetNullvalueTodefault(prop.DataType.ToString());
                                }
                                AddToTable(prop.ObjectType.ToString(), prop.ObjectId, prop.PropertyName.ToString(), prop.DataType.ToString(), prop.OriginalValue, prop.NewValue, bPrompted, bPromptOnce, "", UserIntial);
                            }

                        }
                    }
                    else
                    {
                        IsAuditTrailRequired = false;
                        IsAuditFromNullTransition = false;
                    }
                }

                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
                }
            }
        }

        /// <summary>
        /// This method adds Audit entry to  DataTable
        /// </summary>
        /// <param name="sObjectType"></param>
        /// <param name="sObjectId"></param>
        /// <param name="sPropertyName"></param>
        /// <param name="PropertyType"></param>
        /// <param name="sOriginalValue"></param>
        /// <param name="sNewValue"></param>
        /// <param name="bPrompted"></param>
        /// <param name="bPromptOnces"></param>
        /// <param name="sDefaultReason"></param>
        /// <param name="UserIntial"></param>
         void AddToDataTable(string sObjectType, string sObjectId, string sPropertyName, string PropertyType, string sOriginalValue, string sNewValue, bool bPrompted, bool bPromptOnces, string sDefaultReason, string UserIntial)
        {
            // Writes into PropertyAuditdialogchkconfig instead of Property. It uses the same null
            // check, prompt rule and reason choice as AddToTable. That table must already have its
            // columns from CreatePropertyTableAuditDialog before any row is filled by name.
            try
            {
                // Equals compares the text ordinally, so "5" and "5.0" count as a change while
                // identical strings are skipped.
                if (!sOriginalValue.Equals(sNewValue))
                {
                    CheckNull(sOriginalValue, PropertyType);
                    if (IsNull == true)
                    {
                        IsMultipleNull = true;
                    }
                    if (!(IsNull == true) || (IsAuditFromNullTransition == true))
                    {
                        PropertyAuditdialogchkconfig.Rows.Add();
                        PropertyAuditdialogchkconfig.Rows[PropertyAuditdialogchkconfig.Rows.Count - 1]["ObjectType"] = sObjectType;
                        PropertyAuditdialogchkconfig.Rows[PropertyAuditdialogchkconfig.Rows.Count - 1]["ObjectId"] = sObjectId;
                        PropertyAuditdialogchkconfig.Rows[PropertyAuditdialogchkconfig.Rows.Count - 1]["Property Name"] = sPropertyName;
                        PropertyAuditdialogchkconfig.Rows[PropertyAuditdialogchkconfig.Rows.Count - 1]["Property Type"] = sPropertyDataType;
                        PropertyAuditdialogchkconfig.Rows[PropertyAuditdialogchkconfig.Rows.Count - 1]["Old Value"] = sOriginalValue;
                        PropertyAuditdialogchkconfig.Rows[PropertyAuditdialogchkconfig.Rows.Count - 1]["New Value"] = sNewValue;
                        Property.Rows[Property.Rows.Count - 1]["Additional Info"] = "";

                        if (bPrompted == true && IsAuditTrailRequired == true && !IsNull == true && bPromptOnces != true)
                        {
                            frmAuditDialog oDialogPopup = new frmAuditDialog(sPropertyName, sObjectType, sOriginalValue, sNewValue, sObjectID, UserIntial);
                            oDialogPopup.AuditTrailCancelButtonVisible = AuditTrailCancelButtonVisible;
                            if (oDialogPopup.ShowDialog() == DialogResult.OK)
                            {
                                bDialogResult = true;
                                sReason = oDialogPopup.Reason;
                            }
                            else
                            {
                                bDialogResult = false;
                                return;
                            }
                            PropertyAuditdialogchkconfig.Rows[PropertyAuditdialogchkconfig.Rows.Count - 1]["Audit Type"] = Localize.GetLocalText(0, "Attended");
                        }
                        else
                        {
                            if (sDefaultReason == "" || sDefaultReason.Trim().Length == 0)
                                sReason = Localize.GetLocalText(0, "Audited in Silent mode");
                            else
                                sReason = sDefaultReason;
                            bDialogResult = true;
                            PropertyAuditdialogchkconfig.Rows[PropertyAuditdialogchkconfig.Rows.Count - 1]["Audit Type"] = Localize.GetLocalText(0, "Silent");
                        }
                        PropertyAuditdialogchkconfig.Rows[PropertyAuditdialogchkconfig.Rows.Count - 1]["Reason"] = sReason;

                    }
                }
            }
            
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "AddToTable");
            }
        }
        void CheckConfig(string sObjectType, string ConnectionString)
        {
            // Reads the two flags for one object type over OleDb and stores them in the fields
            // that AddToTable reads. A null connection string skips the lookup and leaves the
            // flags as they were, and a lookup that finds no row clears both flags.
            try
            {
                if (ConnectionString != null)
                {
                    //Added code for objects that are sub level deep
                    string strIRtemplatename;
                    if (sObjectType.LastIndexOf("|") > 0)
                    {
                        strIRtemplatename = sObjectType.Substring(sObjectType.LastIndexOf("|"), sObjectType.Length);
                    }
                    else
                    {
                        strIRtemplatename = sObjectType;
                    }

                    strSQL = "Select Is_Audit_Trail_Required,Object_Name,Is_Audit_From_Null_Transaction from LWObjects where Object_Name='" + strIRtemplatename.Trim().Replace("'", "''") + "'";

                    OleDbConnection Connection = new OleDbConnection(ConnectionString);
                    Connection.Open();
                    OleDbDataAdapter Adapter = new OleDbDataAdapter(strSQL, Connection);
                    // Fill adds to the shared dsAudit rather than a new DataSet, and the flags are
                    // then read from the first row of its first table.
                    Adapter.Fill(dsAudit);

                    if (dsAudit.Tables[0].Rows.Count > 0)
                    {
                        IsAuditTrailRequired = Convert.ToInt32(dsAudit.Tables[0].Rows[0]["Is_Audit_Trail_Required"]) == 1 ? true : false;
                        IsAuditFromNullTransition = Convert.ToInt32(dsAudit.Tables[0].Rows[0]["Is_Audit_From_Null_Transaction"]) == 1 ? true : false;
                    }
                    else
                    {
                        IsAuditTrailRequired = false;
                        IsAuditFromNullTransition = false;
                    }
                    Connection.Close();
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "CheckConfig", ConnectionString);
            }
        }
        #endregion
        #region "method to Create PropertytableforAudit"
        /// <summary>
        /// This method creates Schema for the data table Property for internal use;
        /// </summary>
        void CreatePropertyTable()
        {
            // Clears the rows, then the columns, and re-adds each column as a string column, so
            // every Add overload using it starts from an empty table with this fixed schema.
            // ObjectType and Object Type, and ObjectId and Object ID, are separate columns; the
            // object-aware AddToTable fills ObjectType and ObjectId.
            try
            {
                Property.Rows.Clear();
                Property.Columns.Clear();
                Property.Columns.Add("ObjectType");
                Property.Columns.Add("ObjectId");
                Property.Columns.Add("Property Name");
                Property.Columns.Add("Property Type");
                Property.Columns.Add("Old Value");
                Property.Columns.Add("New Value");
                Property.Columns.Add("Reason");
                Property.Columns.Add("Object Type");
                Property.Columns.Add("Usr ID");
                Property.Columns.Add("Audit Type");
                Property.Columns.Add("Object ID");
                Property.Columns.Add("Additional Info");
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
        }
        void CreatePropertyTableDatatableAuditViewer()
        {
            // The two change-time columns are typed DateTime and all the others are strings, which
            // lets SetMaxtoNull store an empty string in the number columns.
            try
            {
                DatatableAuditViewer.Rows.Clear();
                DatatableAuditViewer.Columns.Clear();
                DatatableAuditViewer.Columns.Add("OBJECTTYPE");
                DatatableAuditViewer.Columns.Add("OBJECTID");
                DatatableAuditViewer.Columns.Add("PROPERTYNAME");
                DatatableAuditViewer.Columns.Add("USERID");
                DatatableAuditViewer.Columns.Add("STRCHANGEDATETIME", Type.GetType("System.DateTime"));
                DatatableAuditViewer.Columns.Add("CHANGEDATETIME", Type.GetType("System.DateTime"));
                DatatableAuditViewer.Columns.Add("PROPERTYDATATYPE");
                DatatableAuditViewer.Columns.Add("OLDVALUETEXT");
                DatatableAuditViewer.Columns.Add("NEWVALUETEXT");
                DatatableAuditViewer.Columns.Add("OLDVALUENUMBER");
                DatatableAuditViewer.Columns.Add("NEWVALUENUMBER");
                DatatableAuditViewer.Columns.Add("OLDVALUEDATE");
                DatatableAuditViewer.Columns.Add("NEWVALUEDATE");
                DatatableAuditViewer.Columns.Add("REASON");
                DatatableAuditViewer.Columns.Add("AUDITTYPE");
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
        }
        void AddToTableDatatableAuditViewer(string OBJECTTYPE, string OBJECTID, string PROPERTYNAME, string USERID, DateTime STRCHANGEDATETIME, DateTime CHANGEDATETIME, string PROPERTYDATATYPE, string OLDVALUETEXT, string NEWVALUETEXT, string OLDVALUENUMBER, string NEWVALUENUMBER, string OLDVALUEDATE, string NEWVALUEDATE, string REASON, string AUDITTYPE)
        {
            // Appends an empty row and fills it by column name through the last index; each value
            // is stored as given.
            try
            {

                DatatableAuditViewer.Rows.Add();
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["OBJECTTYPE"] = OBJECTTYPE;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["OBJECTID"] = OBJECTID;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["PROPERTYNAME"] = PROPERTYNAME;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["USERID"] = USERID;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["STRCHANGEDATETIME"] = STRCHANGEDATETIME;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["CHANGEDATETIME"] = CHANGEDATETIME;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["PROPERTYDATATYPE"] = PROPERTYDATATYPE;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["OLDVALUETEXT"] = OLDVALUETEXT;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["NEWVALUETEXT"] = NEWVALUETEXT;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["OLDVALUENUMBER"] = OLDVALUENUMBER;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["NEWVALUENUMBER"] = NEWVALUENUMBER;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["OLDVALUEDATE"] = OLDVALUEDATE;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["NEWVALUEDATE"] = NEWVALUEDATE;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["REASON"] = REASON;
                DatatableAuditViewer.Rows[DatatableAuditViewer.Rows.Count - 1]["AUDITTYPE"] = AUDITTYPE;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "AddToTable");
            }
        }

        void SetMaxtoNull(DataTable dtAuditInfoold)
        {

            // Rebuilding the viewer table first means each read starts with no rows. The rebuild
            // happens before the try, so the table is reset even if the loop below fails.
            CreatePropertyTableDatatableAuditViewer();
            try
            {
                for (var i = 0; i < dtAuditInfoold.Rows.Count; i++)
                {
                    // The placeholder depends on the row's PROPERTYDATATYPE as stored, matched
                    // case-sensitively by SetNullvalueTodefault. Example: INT16 gives "32767", so
                    // an OLDVALUENUMBER of 32767 is shown as empty.
                    var nullValue = SetNullvalueTodefault(dtAuditInfoold.Rows[i]["PROPERTYDATATYPE"].ToString());
                    
                    string strOLDVALUENUMBER;
                    string strNEWVALUENUMBER;
                    // Either test blanks the value: an exact text match with the placeholder, or a
                    // match with one of the fixed strings in CheckMaxvalue. The non-short-circuit
                    // | evaluates both tests.
                    if (dtAuditInfoold.Rows[i]["OLDVALUENUMBER"].ToString().CompareTo(nullValue) == 0 | CheckMaxvalue(dtAuditInfoold.Rows[i]["OLDVALUENUMBER"].ToString()))
                    {
                        strOLDVALUENUMBER = "";
                    }
                    else
                    {
                        strOLDVALUENUMBER = dtAuditInfoold.Rows[i]["OLDVALUENUMBER"].ToString();
                    }
                    if (dtAuditInfoold.Rows[i]["NEWVALUENUMBER"].ToString().CompareTo(nullValue) == 0 | CheckMaxvalue(dtAuditInfoold.Rows[i]["NEWVALUENUMBER"].ToString()))
                    {
                        strNEWVALUENUMBER = "";
                    }
                    else
                    {
                        strNEWVALUENUMBER = dtAuditInfoold.Rows[i]["NEWVALUENUMBER"].ToString();
                    }

                    // STRCHANGEDATETIME and CHANGEDATETIME go through Convert.ToDateTime. A DBNull
                    // or a missing column there throws, and the catch ends the loop, keeping the
                    // rows converted so far.
                    AddToTableDatatableAuditViewer(dtAuditInfoold.Rows[i]["OBJECTTYPE"].ToString(), dtAuditInfoold.Rows[i]["OBJECTID"].ToString(), dtAuditInfoold.Rows[i]["PROPERTYNAME"].ToString(), dtAuditInfoold.Rows[i]["USERID"].ToString(), Convert.ToDateTime(dtAuditInfoold.Rows[i]["STRCHANGEDATETIME"]), Convert.ToDateTime(dtAuditInfoold.Rows[i]["CHANGEDATETIME"]), dtAuditInfoold.Rows[i]["PROPERTYDATATYPE"].ToString(), dtAuditInfoold.Rows[i]["OLDVALUETEXT"].ToString(), dtAuditInfoold.Rows[i]["NEWVALUETEXT"].ToString(), strOLDVALUENUMBER, strNEWVALUENUMBER, dtAuditInfoold.Rows[i]["OLDVALUEDATE"].ToString(), dtAuditInfoold.Rows[i]["NEWVALUEDATE"].ToString(), dtAuditInfoold.Rows[i]["REASON"].ToString(), dtAuditInfoold.Rows[i]["AUDITTYPE"].ToString());
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
        }
        public DataTable SetMaxToNull(DataTable dtAuditInfo)
        {
            // Returns a new table instead of filling DatatableAuditViewer. It adds KEYCOUNTER and
            // TEXTVALUE columns and types CHANGEDATETIME, OLDVALUEDATE and NEWVALUEDATE as
            // DateTime. The input must have every column read below; a missing one throws on the
            // first row, and the catch returns the table with the rows added so far.
            DataTable dtDataSource= new DataTable();

          
            
            try
            {
                dtDataSource.Columns.Add("KEYCOUNTER");
                dtDataSource.Columns.Add("OBJECTTYPE");
                dtDataSource.Columns.Add("OBJECTID");
                dtDataSource.Columns.Add("PROPERTYNAME");
                dtDataSource.Columns.Add("USERID");
                dtDataSource.Columns.Add("CHANGEDATETIME", Type.GetType("System.DateTime"));
                dtDataSource.Columns.Add("PROPERTYDATATYPE");
                dtDataSource.Columns.Add("OLDVALUETEXT");
                dtDataSource.Columns.Add("NEWVALUETEXT");
                dtDataSource.Columns.Add("OLDVALUENUMBER");
                dtDataSource.Columns.Add("NEWVALUENUMBER");
                dtDataSource.Columns.Add("OLDVALUEDATE", Type.GetType("System.DateTime"));
                dtDataSource.Columns.Add("NEWVALUEDATE", Type.GetType("System.DateTime"));
                dtDataSource.Columns.Add("REASON");
                dtDataSource.Columns.Add("AUDITTYPE");
                dtDataSource.Columns.Add("TEXTVALUE");
                for (var i = 0; i < dtAuditInfo.Rows.Count; i++)
                {
                    var nullValue = SetNullvalueTodefault(dtAuditInfo.Rows[i]["PROPERTYDATATYPE"].ToString());
                    DataRow dr = dtDataSource.NewRow();
                    dr["KEYCOUNTER"] = dtAuditInfo.Rows[i]["KEYCOUNTER"].ToString();
                    dr["OBJECTTYPE"] = dtAuditInfo.Rows[i]["OBJECTTYPE"].ToString();
                    dr["OBJECTID"] = dtAuditInfo.Rows[i]["OBJECTID"].ToString();
                    dr["PROPERTYNAME"] = dtAuditInfo.Rows[i]["PROPERTYNAME"].ToString();
                    dr["USERID"] = dtAuditInfo.Rows[i]["USERID"].ToString();
                    // Date columns receive the raw value, so DBNull stays DBNull instead of
                    // becoming text.
                    dr["CHANGEDATETIME"] = dtAuditInfo.Rows[i]["CHANGEDATETIME"];
                    dr["PROPERTYDATATYPE"] = dtAuditInfo.Rows[i]["PROPERTYDATATYPE"].ToString();
                    dr["OLDVALUETEXT"] = dtAuditInfo.Rows[i]["OLDVALUETEXT"].ToString();
                    dr["NEWVALUETEXT"] = dtAuditInfo.Rows[i]["NEWVALUETEXT"].ToString();
                    dr["OLDVALUEDATE"] = dtAuditInfo.Rows[i]["OLDVALUEDATE"];
                    dr["NEWVALUEDATE"] = dtAuditInfo.Rows[i]["NEWVALUEDATE"];
                    dr["REASON"] = dtAuditInfo.Rows[i]["REASON"].ToString();
                    dr["AUDITTYPE"] = dtAuditInfo.Rows[i]["AUDITTYPE"].ToString();
                    // Uses the same blanking rule as SetMaxtoNull: a placeholder match or a
                    // CheckMaxvalue match stores an empty string.
                    if (dtAuditInfo.Rows[i]["OLDVALUENUMBER"].ToString().CompareTo(nullValue) == 0 | CheckMaxvalue(dtAuditInfo.Rows[i]["OLDVALUENUMBER"].ToString()))
                    {
                        dr["OLDVALUENUMBER"] = "";
                    }
                    else
                    {
                        dr["OLDVALUENUMBER"] = dtAuditInfo.Rows[i]["OLDVALUENUMBER"].ToString();
                    }
                    if (dtAuditInfo.Rows[i]["NEWVALUENUMBER"].ToString().CompareTo(nullValue) == 0 | CheckMaxvalue(dtAuditInfo.Rows[i]["NEWVALUENUMBER"].ToString()))
                    {
                        dr["NEWVALUENUMBER"] = "";
                    }
                    else
                    {
                        dr["NEWVALUENUMBER"] = dtAuditInfo.Rows[i]["NEWVALUENUMBER"].ToString();
                    }
                    dr["TEXTVALUE"] = dtAuditInfo.Rows[i]["TEXTVALUE"].ToString();
                    // Each row is built with NewRow and added only once it is complete, so a
                    // failure partway through a row adds nothing for that row.
                    dtDataSource.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
            return dtDataSource;
        }

        /// <summary>
        /// Returns true only for an exact match with one of the listed strings. Any other text for
        /// a number, including more digits or a different decimal separator, returns false.
        /// SetMaxtoNull and SetMaxToNull use it alongside the placeholder comparison.
        /// </summary>
        private bool CheckMaxvalue(string maxNum)
        {
            bool blmaxvalue = false;
            switch (maxNum)
            {
                case "9.223372E+18":
                    blmaxvalue = true;
                    break;
                case "9.22337203685478E+18":
                    blmaxvalue = true;
                    break;

                case "7.922816E+28":
                    blmaxvalue = true;
                    break;
                case "7.92281625142643E+28":
                    blmaxvalue = true;
                    break;
                case "2147483648":
                    blmaxvalue = true;
                    break;
                case "3.4028230607371E+38":
                    blmaxvalue = true;
                    break;
                case "2.147484E+09":
                    blmaxvalue = true;
                    break;
            }
            return blmaxvalue;
        }


        void CreatePropertyTableAuditDialog()
        {
            // Uses the same clear-then-rebuild steps as CreatePropertyTable, for
            // PropertyAuditdialogchkconfig; this schema has no Additional Info column.
            try
            {
                PropertyAuditdialogchkconfig.Rows.Clear();
                PropertyAuditdialogchkconfig.Columns.Clear();
                PropertyAuditdialogchkconfig.Columns.Add("ObjectType");
                PropertyAuditdialogchkconfig.Columns.Add("ObjectId");
                PropertyAuditdialogchkconfig.Columns.Add("Property Name");
                PropertyAuditdialogchkconfig.Columns.Add("Property Type");
                PropertyAuditdialogchkconfig.Columns.Add("Old Value");
                PropertyAuditdialogchkconfig.Columns.Add("New Value");
                PropertyAuditdialogchkconfig.Columns.Add("Reason");
                PropertyAuditdialogchkconfig.Columns.Add("Object Type");
                PropertyAuditdialogchkconfig.Columns.Add("Usr ID");
                PropertyAuditdialogchkconfig.Columns.Add("Audit Type");
                PropertyAuditdialogchkconfig.Columns.Add("Object ID");
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString());
            }
        }
        void CreatePropertyTable(string ConnectionString)
        {
            // Schema for the connection-string Add, without ObjectType or ObjectId columns. The
            // connection string is used only when a failure is logged.
            try
            {
                Property.Rows.Clear();
                Property.Columns.Clear();
                Property.Columns.Add("Property Name");
                Property.Columns.Add("Property Type");
                Property.Columns.Add("Old Value");
                Property.Columns.Add("New Value");
                Property.Columns.Add("Reason");
                Property.Columns.Add("Object Type");
                Property.Columns.Add("Usr ID");
                Property.Columns.Add("Audit Type");
                Property.Columns.Add("Object ID");
                Property.Columns.Add("Additional Info");
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "CreatePropertyTable", ConnectionString);
            }
        }
        #endregion
        #region "method to Check Null"
        void CheckNull(object sOriginalValue, string PropertyType, string ConnectionString)
        {
            // Sets IsNull and sPropertyDataType like the two-argument overload, but reads values
            // with unboxing casts such as (float)sOriginalValue. These succeed only when the
            // object holds exactly that type, so a string argument for a numeric or DATE type
            // throws InvalidCastException, which the catch logs, and IsNull stays false.
            try
            {
                IsNull = false;
                sPropertyDataType = PropertyType.ToUpper();

                switch (sPropertyDataType)
                {
                    case "STRING":
                        IsNull = (sOriginalValue.ToString().ToUpper() == "NULL");
                        break;
                    case "CHAR":
                        IsNull = (sOriginalValue.ToString().ToUpper() == "NULL");
                        break;
                    case "FLOAT":
                        IsNull = ((float)sOriginalValue == float.MaxValue);
                        break;
                    case "DECIMAL":
                        IsNull = ((decimal)sOriginalValue == decimal.MaxValue);
                        break;
                    case "INT":
                        IsNull = ((int)sOriginalValue == int.MaxValue);
                        break;
                    case "INT16":
                        IsNull = ((Int16)sOriginalValue == Int16.MaxValue);
                        break;
                    case "INT32":
                        IsNull = (Convert.ToInt32(sOriginalValue) == int.MaxValue);
                        break;
                    case "INT64":
                        IsNull = ((Int64)sOriginalValue == Int64.MaxValue);
                        break;
                    case "DATETIME":
                        // DATETIME is compared through ToString, so any value that prints the same
                        // as DateTime.MaxValue in the current format counts as null.
                        IsNull = (Convert.ToDateTime(sOriginalValue).ToString() == DateTime.MaxValue.ToString());
                        break;
                    case "INTEGER":
                        IsNull = (Convert.ToInt16(sOriginalValue) == Int16.MaxValue);
                        break;
                    case "BYTE":
                        IsNull = (sOriginalValue.ToString().ToUpper() == "NULL");
                        break;
                    case "DATE":
                        IsNull = ((DateTime)sOriginalValue == DateTime.MaxValue);
                        break;
                    case "DOUBLE":
                        IsNull = ((double)sOriginalValue == double.MaxValue);
                        break;
                    case "LONG":
                        IsNull = ((Int64)sOriginalValue == Int64.MaxValue);
                        break;
                    case "SINGLE":
                        IsNull = ((float)sOriginalValue == float.MaxValue);
                        break;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "CheckNull", ConnectionString);
            }
        }
        void CheckNull(object sOriginalValue, string PropertyType)
        {
            // Decides whether an original value is a placeholder for its type and stores the
            // answer in IsNull, which AddToTable reads right after the call. Values are parsed
            // with Convert in the current culture, so the placeholder strings from
            // SetNullvalueTodefault parse back. Apart from INT, a value that fails to parse leaves
            // IsNull false after the failure is logged.
            try
            {
                IsNull = false;

                // Stored upper-cased so that AddToTable writes a normalized name into Property
                // Type; "int16" becomes "INT16".
                sPropertyDataType = PropertyType.ToUpper();

                switch (sPropertyDataType)
                {
                    case "STRING":
                        IsNull = (sOriginalValue.ToString().ToUpper() == "NULL");
                        break;
                    case "CHAR":
                        IsNull = (sOriginalValue.ToString().ToUpper() == "NULL");
                        break;
                    case "FLOAT":
                        IsNull = (Convert.ToSingle(sOriginalValue) == float.MaxValue);
                        break;
                    case "DECIMAL":
                        IsNull = (Convert.ToDecimal(sOriginalValue) == decimal.MaxValue);
                        break;
                    case "INT":
                       
                        // INT is read as Int64, so text above the Int32 maximum still parses and
                        // compares unequal. Text that does not parse at all is replaced by the
                        // Int32 maximum in the catch, so a non-numeric INT original is treated as
                        // null.
                        try
                        {
                            IsNull = (Convert.ToInt64(sOriginalValue) == System.Int32.MaxValue);
                        }
                        catch
                        {
                            sOriginalValue = System.Int32.MaxValue.ToString();
                            IsNull = (Convert.ToInt64(sOriginalValue) == System.Int32.MaxValue);
                        }
                        break;
                    case "INT16":
                        IsNull = (Convert.ToInt16(sOriginalValue) == Int16.MaxValue);
                        break;
                    case "INT32":
                        IsNull = (Convert.ToInt32(sOriginalValue) == int.MaxValue);
                        break;
                    case "INT64":
                        IsNull = (Convert.ToInt64(sOriginalValue) == Int64.MaxValue);
                        break;
                    case "DATETIME":
                        // Comparing through ToString matches the text SetNullvalueTodefault
                        // produced with DateTime.MaxValue.ToString() under the same culture.
                        IsNull = (Convert.ToDateTime(sOriginalValue).ToString() == DateTime.MaxValue.ToString());
                        break;
                    case "INTEGER":
                        IsNull = (Convert.ToInt16(sOriginalValue) == Int16.MaxValue);
                        break;
                    case "BYTE":
                        IsNull = (sOriginalValue.ToString().ToUpper() == "NULL");
                        break;
                    case "DATE":
                        IsNull = (Convert.ToDateTime(sOriginalValue).ToString() == DateTime.MaxValue.ToString());
                        break;
                    case "DOUBLE":
                        IsNull = (Convert.ToDouble(sOriginalValue) == double.MaxValue);
                        break;
                    case "LONG":
                        IsNull = (Convert.ToInt64(sOriginalValue) == Int64.MaxValue);
                        break;
                    case "SINGLE":
                        IsNull = (Convert.ToSingle(sOriginalValue) == float.MaxValue);
                        break;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "CheckNull");
            }
        }
        #endregion
        #region "method to Add data to  PropertytableforAudit"
        void AddToTable(string sPropertyName, string PropertyType, string sOriginalValue, string sNewValue, bool bPrompted, bool bPromptOnces, string sDefaultReason, string UserIntial)
        {
            // Appends one row to Property for a changed value and picks its reason. A per-value
            // dialog opens when prompting is requested, the object requires auditing, the original
            // is not a placeholder and prompt-once is off. Otherwise the row gets the caller's
            // default reason or the localized silent text. A cancelled dialog sets bDialogResult
            // false and returns, leaving the row already added without Reason or Audit Type.
            try
            {
                if (!sOriginalValue.Equals(sNewValue))
                {
                    // CheckNull has to run first: it sets IsNull for the tests below and
                    // sPropertyDataType for the Property Type column.
                    CheckNull(sOriginalValue, PropertyType);
                    if (IsNull == true)
                    {
                        // Kept across values so that the prompt-once step in Add can skip the
                        // common dialog after any placeholder original.
                        IsMultipleNull = true;
                    }
                    // A change from a placeholder original is recorded only when the object audits
                    // null transitions. Example: an INT16 change from "32767" to "5" is dropped
                    // when IsAuditFromNullTransition is false.
                    if (!(IsNull == true) || (IsAuditFromNullTransition == true))
                    {
                        // Rows.Add() appends an empty row, and the following lines fill it through
                        // Rows.Count - 1.
                        Property.Rows.Add();
                        Property.Rows[Property.Rows.Count - 1]["Property Name"] = sPropertyName;
                        Property.Rows[Property.Rows.Count - 1]["Property Type"] = sPropertyDataType;
                        Property.Rows[Property.Rows.Count - 1]["Old Value"] = sOriginalValue;
                        Property.Rows[Property.Rows.Count - 1]["New Value"] = sNewValue;
                        Property.Rows[Property.Rows.Count - 1]["Additional Info"] = "";

                        // Example: with bPrompted true, IsAuditTrailRequired true, original "abc"
                        // and bPromptOnces false, one dialog opens for this value. With
                        // bPromptOnces true, the same change is recorded silently, and the common
                        // dialog in Add sets its reason later.
                        if (bPrompted == true && IsAuditTrailRequired == true && !IsNull == true && bPromptOnces != true)
                        {
                            frmAuditDialog oDialogPopup = new frmAuditDialog(sPropertyName, sObjectType, sOriginalValue, sNewValue, sObjectID, UserIntial);
                            oDialogPopup.AuditTrailCancelButtonVisible = AuditTrailCancelButtonVisible;
                            if (oDialogPopup.ShowDialog() == DialogResult.OK)
                            {
                                bDialogResult = true;
                                sReason = oDialogPopup.Reason;
                            }
                            else
                            {
                                bDialogResult = false;
                                return;
                            }
                            Property.Rows[Property.Rows.Count - 1]["Audit Type"] = Localize.GetLocalText(0, "Attended");
                        }
                        else
                        {
                            // Whitespace-only default reasons count as missing, so the localized
                            // silent text is used for them.
                            if (sDefaultReason == "" || sDefaultReason.Trim().Length == 0)
                                sReason = Localize.GetLocalText(0, "Audited in Silent mode");
                            else
                                sReason = sDefaultReason;

                            bDialogResult = true;
                            Property.Rows[Property.Rows.Count - 1]["Audit Type"] = Localize.GetLocalText(0, "Silent");
                        }
                        Property.Rows[Property.Rows.Count - 1]["Reason"] = sReason;

                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "AddToTable");
            }
        }
        void AddToTable(string sObjectType, string sObjectId, string sPropertyName, string PropertyType, string sOriginalValue, string sNewValue, bool bPrompted, bool bPromptOnces, string sDefaultReason, string UserIntial)
        {
            // CheckConfig calls this object-aware version. It applies the same checks and reason
            // choice, but fills a detached row from NewRow and adds it to Property only at the
            // end, so a cancelled dialog or an exception leaves no partial row. Audit Type and the
            // silent reason are written as literal text here rather than through
            // Localize.GetLocalText.
            try
            {
                if (!sOriginalValue.Equals(sNewValue))
                {
                    CheckNull(sOriginalValue, PropertyType);
                    if (IsNull == true)
                    {
                        IsMultipleNull = true;
                    }
                    if (!(IsNull == true) || (IsAuditFromNullTransition == true))
                    {
                        // The row also carries the caller's ObjectType and ObjectId, which is how
                        // rows for different objects are told apart in one table.
                        DataRow newrow = Property.NewRow();
                        newrow["ObjectType"] = sObjectType;
                        newrow["ObjectId"] = sObjectId;
                        newrow["Property Name"] = sPropertyName;
                        newrow["Property Type"] = sPropertyDataType;
                        newrow["Old Value"] = sOriginalValue;
                        newrow["New Value"] = sNewValue;
                        newrow["Additional Info"] = "";
                        if (bPrompted == true && IsAuditTrailRequired == true && !IsNull == true && bPromptOnces != true)
                        {
                            frmAuditDialog oDialogPopup = new frmAuditDialog(sPropertyName, sObjectType, sOriginalValue, sNewValue, sObjectID, UserIntial);
                            oDialogPopup.AuditTrailCancelButtonVisible = AuditTrailCancelButtonVisible;
                            if (oDialogPopup.ShowDialog() == DialogResult.OK)
                            {
                                bDialogResult = true;
                                sReason = oDialogPopup.Reason;
                            }
                            else
                            {
                                bDialogResult = false;
                                return;
                            }
                            newrow["Audit Type"] = "Attended";
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(sDefaultReason))
                                sReason = "Audited in Silent mode";
                            else
                                sReason = sDefaultReason;

                            bDialogResult = true;
                            newrow["Audit Type"] = "Silent";
                        }
                        newrow["Reason"] = sReason;
                        Property.Rows.Add(newrow);
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "AddToTable");
            }
        }
        void AddToTable(string sPropertyName, string PropertyType, string sOriginalValue, string sNewValue, bool bPrompted, bool bPromptOnces, string sDefaultReason, string UserIntial, string ConnectionString)
        {
            // Single-property version for the connection-string Add. It matches the first
            // AddToTable except that it writes no Additional Info, which the reduced schema still
            // has, and it logs failures with the connection string.
            try
            {
                if (!sOriginalValue.Equals(sNewValue))
                {
                    CheckNull(sOriginalValue, PropertyType);
                    if (IsNull == true)
                    {
                        IsMultipleNull = true;
                    }
                    if (!(IsNull == true) || (IsAuditFromNullTransition == true))
                    {
                        Property.Rows.Add();
                        Property.Rows[Property.Rows.Count - 1]["Property Name"] = sPropertyName;
                        Property.Rows[Property.Rows.Count - 1]["Property Type"] = sPropertyDataType;
                        Property.Rows[Property.Rows.Count - 1]["Old Value"] = sOriginalValue;
                        Property.Rows[Property.Rows.Count - 1]["New Value"] = sNewValue;

                        // Uses the same per-value prompt rule as the other overloads;
                        // IsAuditTrailRequired here comes from the OleDb CheckConfig run just
                        // before.
                        if (bPrompted == true && IsAuditTrailRequired == true && !IsNull == true && bPromptOnces != true)
                        {
                            frmAuditDialog oDialogPopup = new frmAuditDialog(sPropertyName, sObjectType, sOriginalValue, sNewValue, sObjectID, UserIntial);
                            oDialogPopup.AuditTrailCancelButtonVisible = AuditTrailCancelButtonVisible;
                            if (oDialogPopup.ShowDialog() == DialogResult.OK)
                            {
                                bDialogResult = true;
                                sReason = oDialogPopup.Reason;
                            }
                            else
                            {
                                bDialogResult = false;
                                return;
                            }
                            Property.Rows[Property.Rows.Count - 1]["Audit Type"] = Localize.GetLocalText(0, "Attended");
                        }
                        else
                        {
                            if (sDefaultReason == "" || sDefaultReason.Trim().Length == 0)
                                sReason = Localize.GetLocalText(0, "Audited in Silent mode");
                            else
                                sReason = sDefaultReason;

                            bDialogResult = true;
                            Property.Rows[Property.Rows.Count - 1]["Audit Type"] = Localize.GetLocalText(0, "Silent");
                        }
                        Property.Rows[Property.Rows.Count - 1]["Reason"] = sReason;
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.GENERAL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "LwAuditFactory.cs", "AddToTable", ConnectionString);
            }
        }
        #endregion
    }
}
