/*
 * Provides the data access and validation behind editing an object's state transitions, states and
 * action codes, and shows a localized message box when a check fails. A constructor copies the
 * current selection from CommanPropertyClass into instance fields, and the validation and
 * in-memory edit methods read those fields. Transitions are edited in a shared static DataTable.
 * GetStateTransitionsTable must load it first. SaveStateTransitions, the three-argument
 * UpdateStateTransitions and the parameterless DeleteStateTransitions change it in memory, and
 * saveStateTransitions writes the changes back through the stored adapter and clears related
 * location rows. The methods that query or change the database directly log failures and return
 * false, an empty string or a table rather than throwing.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    /// <summary>
    /// Static members are shared by every instance, so the transition table loaded through one
    /// instance is the one another instance edits and saves.
    /// </summary>
    class CommonDataAccessClass
    {
        /// <summary>
        /// Shared database handle, reassigned by every constructor call and by
        /// GetStateTransitionsTable. Instance methods that run SQL depend on one of these having
        /// run first.
        /// </summary>
        static Database db;
        /// <summary>
        /// Dialog caption for every message box here. The constructor replaces the default with a
        /// localized caption, and it stays at the default if the constructor fails before that
        /// assignment.
        /// </summary>
        string MSG_TITLE = "PRILETOR - State Management";
  
        /// <summary>
        /// Working copy of one object type's transitions, built by createStateTransSchema and
        /// filled by GetStateTransitionsTable. Rows added, changed or deleted here are what
        /// saveStateTransitions sends to the database.
        /// </summary>
        public static DataTable dtStateTransition;
        /// <summary>
        /// Adapter kept from the last load, so that saveStateTransitions can reuse its select
        /// command and connection to build insert, update and delete commands.
        /// </summary>
        static System.Data.Common.DbDataAdapter daStateTransition;
        /// <summary>
        /// Copies of rows removed through the parameterless DeleteStateTransitions, with the same
        /// schema. saveStateTransitions uses them to delete matching location rows and then empties
        /// the table. It is reset on every load, so removals recorded before a reload are dropped.
        /// </summary>
        static DataTable dtStateTransitionDeleted;

        //Properties of class
        string mstrObjectType = "";
        /// <summary>
        /// These fields and mstrObjectType hold a snapshot of CommanPropertyClass taken in the
        /// constructor, so later changes to those properties are not seen until a new instance is
        /// created. They start as empty strings, so any field a failing constructor does not reach
        /// stays empty.
        /// </summary>
        string mstrStartState = "";
        string mstrEndState = "";
        string mstrTransitionMode = "";
        string mstrRule = "";
        string mstrManualPrivs = "";
        string mstrPriority = "";
        string mstrNotifyType = "";
        string mstrNotifyTarget = "";
        string mstrDialog = "";
        string mstrActionCode = "";

        /// <summary>
        /// If any step throws, the error is logged and not rethrown. The caller still gets an
        /// instance: fields not yet assigned stay empty, and db may be the handle set by an earlier
        /// call.
        /// </summary>
        public CommonDataAccessClass()
        {
            try
            {
                db = LWPlatform.LogonInfo.CreateDatabase();

                MSG_TITLE = LWPlatform.Localize.GetLocalText(0, "PRILETOR") + " - " + LWPlatform.Localize.GetLocalText(0, "State Management");

                // The object type is upper-cased here, so the QAQCBATCH test and the SQL and
                // DataTable filters that use mstrObjectType see the upper-case form. A null
                // ObjectName throws at this point and is logged.
                mstrObjectType = LWPlatform.CommanPropertyClass.ObjectName.ToUpper();
                mstrStartState = LWPlatform.CommanPropertyClass.StartState;
                mstrEndState = LWPlatform.CommanPropertyClass.EndState;
                mstrTransitionMode = LWPlatform.CommanPropertyClass.TransitionType;
                mstrRule = LWPlatform.CommanPropertyClass.AutoRule;
                mstrManualPrivs = LWPlatform.CommanPropertyClass.Privilege;
                mstrPriority = LWPlatform.CommanPropertyClass.Priority;
                // mstrDialog holds the Manual_eSign value and is later written to the
                // ManualESignDialog column.
                mstrDialog = LWPlatform.CommanPropertyClass.Manual_eSign;
                mstrNotifyType = LWPlatform.CommanPropertyClass.NotifyType;
                mstrNotifyTarget = LWPlatform.CommanPropertyClass.NotifyTarget;
                mstrActionCode = LWPlatform.CommanPropertyClass.ActionCode;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
            }
        }       

        /// <summary>
        /// Shows a message and returns false only when the mode is exactly "Manual"
        /// (case-sensitive) and the action code is empty or whitespace. Every other mode passes
        /// whatever its action code. ValidateStateTransition does not call this, so callers run it
        /// separately.
        /// </summary>
        public bool CheckActionCode()
        {
            try
            {
                if(mstrTransitionMode == "Manual" && mstrActionCode.Trim().Length == 0)
                {
                    MessageBox.Show(Localize.GetLocalText(0, "Manual transitions must have action code"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, which has already shown
        /// its own message. The order is required fields and notification pairing, then the start
        /// state's type against the mode, then the manual-only rules. Exceptions are logged and
        /// reported as false.
        /// </summary>
        public bool ValidateStateTransition()
        {
            try
            {
                if (!CheckRequiredParameters(mstrObjectType, mstrStartState, mstrEndState, mstrTransitionMode, mstrPriority))
                {
                    return false;
                }

                if (!CheckTransMode(mstrObjectType, mstrStartState, mstrTransitionMode))
                {
                    return false;
                }

                // Only an exact "Manual" triggers these rules. Because of the else-if, a QAQCBATCH
                // manual transition may carry a rule and is then checked for priority. For
                // example, QAQCBATCH with rule "R1" and priority "0" passes, while any other
                // object with rule "R1" fails at the first branch before its priority is looked
                // at.
                if (mstrTransitionMode == "Manual")
                {
                    if (mstrObjectType != "QAQCBATCH" && mstrRule != "")
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Manual transitions must not have rules"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    else if (mstrPriority != "0")
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Manual transitions must have priority 0"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds the empty transitions table used both for loading and for recorded deletions. The
        /// primary key spans ObjectType, StartState, EndState, TransMode and AutoPriority, so two
        /// rows may share a start and end state if their mode or priority differs. Adding a row
        /// with an existing key throws a ConstraintException. AutoPriority and TempRowOrder are
        /// Int32, and all other columns are strings.
        /// </summary>
        private static DataTable createStateTransSchema()
        {
            DataTable dtOrders = new DataTable("StateTransitions");
            DataColumn[] pk = new DataColumn[5];

            DataColumn dc = new DataColumn("ObjectType", Type.GetType("System.String"));
            pk[0] = dc;
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("StartState", Type.GetType("System.String"));
            pk[1] = dc;
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("EndState", Type.GetType("System.String"));
            pk[2] = dc;
            dtOrders.Columns.Add(dc);


            dc = new DataColumn("TransMode", Type.GetType("System.String"));
            pk[3] = dc;
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("AutoPriority", Type.GetType("System.Int32"));
            pk[4] = dc;
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("AutoRules", Type.GetType("System.String"));
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("ManualPrivs", Type.GetType("System.String"));
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("ManualESignDialog", Type.GetType("System.String"));
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("NotifyType", Type.GetType("System.String"));
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("NotifyTarget", Type.GetType("System.String"));
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("Comments", Type.GetType("System.String"));
            dtOrders.Columns.Add(dc);

            dc = new DataColumn("ActionCode", Type.GetType("System.String"));
            dtOrders.Columns.Add(dc);

            // TempRowOrder sets the order of rows on load. Each new row gets one past the current
            // maximum from GetMaxStateTransRowOrder.
            dc = new DataColumn("TempRowOrder", Type.GetType("System.Int32"));
            dtOrders.Columns.Add(dc);

            dtOrders.PrimaryKey = pk;
            return dtOrders;
        }

        /// <summary>
        /// Reloads the shared table for one object type, replacing any unsaved edits and pending
        /// deletions. It returns the table even when loading fails; the failure is logged, and the
        /// table may then be empty. It must run before saveStateTransitions and the in-memory edit
        /// methods, which use the fields it sets.
        /// </summary>
        public static DataTable GetStateTransitionsTable(string ObjectType)
        {
            // A null ObjectType is concatenated as an empty string, so the filter becomes
            // ObjectType = ''. Single quotes are doubled, so A'B becomes A''B inside the literal.
            string strSQL = "Select * from StateTransitions WHERE ObjectType = '" + (ObjectType == null ? ObjectType : ObjectType.Replace("'", "''")) + "' Order BY TempRowOrder";

            
            try
            {
                dtStateTransition = createStateTransSchema();

                // The shared handle is reassigned here because this static method can run before
                // any constructor has set it.
                db = LWPlatform.LogonInfo.CreateDatabase();

                System.Data.Common.DbCommand cmd = db.DbProviderFactory.CreateCommand();

                System.Data.Common.DbConnection objConnection = db.CreateConnection();

                cmd = db.GetSqlStringCommand(strSQL);
                cmd.CommandType = CommandType.Text;
                // The select command is bound to a connection from db, and the adapter keeps it so
                // that saveStateTransitions can open and reuse it.
                cmd.Connection = objConnection;
                daStateTransition = db.GetDataAdapter();

                daStateTransition.SelectCommand = cmd;
                // Fill loads the rows into the prebuilt schema, so its column types and
                // five-column key apply to the loaded rows.
                daStateTransition.Fill(dtStateTransition);

                // The deletion list is reset only after a successful fill. If loading throws, the
                // previous list is kept.
                dtStateTransitionDeleted = createStateTransSchema();
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
            }

            return dtStateTransition;
        }

        /// <summary>
        /// Writes the shared table's pending changes, then removes location rows for each recorded
        /// deletion. GetStateTransitionsTable must have run first, because the adapter and deletion
        /// table it sets are used directly. Unlike most methods here, errors are logged and
        /// rethrown. The connection is closed in the finally block whether or not the save
        /// succeeds.
        /// </summary>
        public void saveStateTransitions()
        {

            string strSQL = "";
            try
            {

                // Opened here and closed in finally, so that the command builder and Update below
                // run on one open connection.
                if (daStateTransition.SelectCommand.Connection.State == ConnectionState.Closed)
                {
                    daStateTransition.SelectCommand.Connection.Open();
                }

                // The builder derives insert, update and delete statements from the load-time
                // select command, which selects every column of StateTransitions.
                System.Data.Common.DbCommandBuilder objCommandBuilder = db.DbProviderFactory.CreateCommandBuilder();
                objCommandBuilder.DataAdapter = daStateTransition;

                daStateTransition.InsertCommand = objCommandBuilder.GetInsertCommand(); 
                daStateTransition.UpdateCommand = objCommandBuilder.GetUpdateCommand();
                daStateTransition.DeleteCommand = objCommandBuilder.GetDeleteCommand();
                
                // Update sends one statement per changed row according to its RowState: Added rows
                // become inserts, Modified rows updates, and rows marked by DataRow.Delete
                // deletes. The rows are accepted afterwards, so a second call sends nothing for
                // them.
                daStateTransition.Update(dtStateTransition);

                // Runs only after Update succeeds. If Update throws, the recorded deletions stay
                // in place for a later save.
                if (dtStateTransitionDeleted.Rows.Count > 0)
                {
                    for (int intCnt = 0; intCnt < dtStateTransitionDeleted.Rows.Count; intCnt++)
                    {
                        // Removes the Transition_Location rows for exactly this object, start
                        // state and end state. Each value is quote-doubled and then trimmed. These
                        // deletes go through db rather than the adapter's connection.
                        strSQL = "DELETE FROM Transition_Location where StartState='" + dtStateTransitionDeleted.Rows[intCnt]["StartState"].ToString().Replace("'", "''").Trim() + "' AND Object_Name ='" + dtStateTransitionDeleted.Rows[intCnt]["ObjectType"].ToString().Replace("'", "''").Trim() + "' AND EndState='" + dtStateTransitionDeleted.Rows[intCnt]["EndState"].ToString().Replace("'", "''").Trim() + "'";

                        db.ExecuteNonQuery(CommandType.Text, strSQL);

                        // Removes the State_Location rows for both the start state and the end
                        // state of the deleted transition for this object. Other transitions that
                        // use those states are not consulted.
                        strSQL = "DELETE  FROM State_Location where (State='" + dtStateTransitionDeleted.Rows[intCnt]["StartState"].ToString().Replace("'", "''").Trim() + "' AND Object_Name ='" + dtStateTransitionDeleted.Rows[intCnt]["ObjectType"].ToString().Replace("'", "''").Trim() + "') OR (State='" + dtStateTransitionDeleted.Rows[intCnt]["EndState"].ToString().Replace("'", "''").Trim() + "' AND Object_Name ='" + dtStateTransitionDeleted.Rows[intCnt]["ObjectType"].ToString().Replace("'", "''").Trim() + "')";

                        db.ExecuteNonQuery(CommandType.Text, strSQL);
                    }
                    // Cleared only after every delete has run. If one delete throws, all recorded
                    // rows remain and are run again on the next save, including those already
                    // handled.
                    dtStateTransitionDeleted.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                throw;
            }
            finally
            {
                if(daStateTransition.SelectCommand.Connection.State == ConnectionState.Open)
                {
                    daStateTransition.SelectCommand.Connection.Close();
                }
            }
        }
   

        /// <summary>
        /// Checks the fields in the order object, start, end, mode, priority, then notification,
        /// and shows one message for the first failure. Only the empty string counts as missing.
        /// The notification check reads the instance fields rather than parameters, so it always
        /// tests the constructor's snapshot.
        /// </summary>
        public bool CheckRequiredParameters(string strObjectType, string strStartState, string strEndState, string strTransitionMode, string strPriority)
        {
            try
            {
                if (strObjectType == "")
                {
                    MessageBox.Show(Localize.GetLocalText(0, "Object type must be added"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (strStartState == "")
                {
                    MessageBox.Show(Localize.GetLocalText(0, "Start state must be added"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (strEndState == "")
                {
                    MessageBox.Show(Localize.GetLocalText(0, "End state must be added"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (strTransitionMode == "")
                {
                    MessageBox.Show(Localize.GetLocalText(0, "Transition mode must be added"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (strPriority == "")
                {
                    MessageBox.Show(Localize.GetLocalText(0, "Priority must be added"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if(!CheckNotificationDetails(mstrNotifyType, mstrNotifyTarget))
                {
                   MessageBox.Show(Localize.GetLocalText(0, "Notification details must be complete"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Looks only at the database, not at unsaved rows, and returns true when at least one row
        /// matches. A failed query is logged and reported as false, the same as no match.
        /// </summary>
        public bool CheckTransitionExist(string strObjectType, string strStartState, string strEndState)
        {
            string strQuery = "";
            DataSet objDS = new DataSet();
            bool TransExist = false;

            try
            {
                strQuery = "Select * from StateTransitions Where  ObjectType = '" + strObjectType.Replace("'", "''") + "' And StartState = '" + strStartState.Replace("'", "''") + "' AND EndState = '" + strEndState.Replace("'", "''") + "'";

                
                using (objDS = db.ExecuteDataSet(CommandType.Text, strQuery))
                {

                    if (objDS.Tables[0].Rows.Count > 0)
                    {
                        TransExist = true;
                    }
                }
                return TransExist;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return TransExist;
            }
        }

        /// <summary>
        /// Reads the start state's StateType. When it is TRANSIENT in any letter case, the mode
        /// must begin with A or a. For example, type "transient" with mode "Manual" gives "M", so
        /// the message is shown and false returned; mode "Auto" passes. If the start state has no
        /// StateMaster row, Rows[0] throws, which is logged and returns false without a message.
        /// </summary>
        public bool CheckTransMode(string strObjectType, string strStartState, string strTransMode)
        {
            string strQuery = "";
            string strStateType = "";
            DataSet objDS = new DataSet();
            bool TransModeOK = false;

            try
            {
                strQuery = "Select StateType from StateMaster Where ObjectType = '" + strObjectType.Replace("'", "''") + "' And StateName = '" + strStartState.Replace("'", "''") + "'";

                using (objDS = db.ExecuteDataSet(CommandType.Text, strQuery))
                {
                    strStateType = objDS.Tables[0].Rows[0]["StateType"].ToString();
                }

                // The && keeps Substring from running for non-transient states. An empty mode
                // therefore throws, and is reported as false, only when the state is transient.
                if ((strStateType.ToUpper() == "TRANSIENT") && (strTransMode.Substring(0, 1).ToUpper() != "A"))
                {
                    MessageBox.Show(Localize.GetLocalText(0, "Transition mode must be automatic"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                TransModeOK = true;
                return TransModeOK;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return TransModeOK;
            }

        }

        /// <summary>
        /// Returns false when any row has a rule but priority 0, and true otherwise, including for
        /// an empty table. DBNull rules read as empty here and in the checks below. Priority is
        /// compared as text. For example, a row with rule "R1" and priority 0 fails, while ("R1",
        /// 2) and (no rule, 0) pass.
        /// </summary>
        public bool CheckPriorityForAutoTrans(DataTable dtState)
        {
            string autoPriority = "";
            try
            {
                for (int intCnt = 0; intCnt < dtState.Rows.Count; intCnt++)
                {
                    autoPriority = dtState.Rows[intCnt]["AutoPriority"].ToString();

                    if (dtState.Rows[intCnt]["AutoRules"].ToString() != "" && autoPriority == "0")
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Allows at most one row without a rule. A single row always passes whatever its rule, and
        /// zero rows also pass. For example, rules "", "R1", "" return false at the third row,
        /// while "R1", "" returns true.
        /// </summary>
        public bool CheckRulesForAutoTrans(DataTable dtState)
        {
            bool RulesDefaultStateExist = false;
            try
            {
                if (dtState.Rows.Count == 1)
                {
                    return true;
                }

                int intCount;
                for (intCount = 0; intCount < dtState.Rows.Count; intCount++)
                {
                    if (dtState.Rows[intCount]["AutoRules"].ToString() == "")
                    {
                        if (RulesDefaultStateExist)
                        {
                            return false;
                        }
                        else
                        {
                            RulesDefaultStateExist = true;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Finds the first row with no rule and returns whether its priority is 0; rows after it
        /// are not examined. It returns false when every row has a rule and for an empty table. For
        /// example, ("R1", 3), ("", 0) gives true, and ("", 1) gives false.
        /// </summary>
        public bool CheckPriorityForDefaultAutoTrans(DataTable dtState)
        {
            string autoPriority = "";
            try
            {
                for (int intCnt = 0; intCnt < dtState.Rows.Count; intCnt++)
                {
                    autoPriority = dtState.Rows[intCnt]["AutoPriority"].ToString();

                    if (dtState.Rows[intCnt]["AutoRules"].ToString() == "")
                    {
                        if (autoPriority != "0")
                        {
                            return false;
                        }
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// True when at least one row has an empty AutoRules value. The first such row is the one
        /// CheckPriorityForDefaultAutoTrans inspects.
        /// </summary>
        public bool CheckDefaultState(DataTable dtState)
        {
            try
            {
                for (int intCnt = 0; intCnt < dtState.Rows.Count; intCnt++)
                {
                    if (dtState.Rows[intCnt]["AutoRules"].ToString() == "")
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// The query has no ObjectType filter, so the name is looked up across all object types.
        /// Returns true when the first row found has a non-empty StateName.
        /// </summary>
        public bool CheckConsistency(string strStateName)
        {
            string strSQL = "";
            string foundStateName = "";
            DataSet objDS = new DataSet();
            try
            {
                strSQL = "Select StateName from StateMaster Where StateName = '" + strStateName.Replace("'", "''") + "'";
                foundStateName = "";
                using (objDS = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    if (objDS.Tables[0].Rows.Count > 0)
                    {
                        foundStateName = objDS.Tables[0].Rows[0]["StateName"].ToString();
                    }
                }

                if (foundStateName != "")
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }
        /// <summary>
        /// Notification type and target must be both set or both empty. For example, a type with an
        /// empty target gives false, and both empty gives true. Only the empty string is tested, so
        /// a null value counts as set.
        /// </summary>
        private bool CheckNotificationDetails(string strNotificationType, string strNotificationTarget)
        {
            if((strNotificationType != "" && strNotificationTarget != "") || (strNotificationType == "" && strNotificationTarget == ""))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the action code, object and start state from CommanPropertyClass at call time, not
        /// from the snapshot, and without the constructor's upper-casing. With strTransMode "ADD",
        /// it returns true when a transition from this start state already uses the code. Otherwise
        /// it returns true when such a transition leads to an end state other than the current one.
        /// False means neither case holds or the query failed.
        /// </summary>
        public bool CheckActionCodeForManualTrans(string strTransMode)
        {
            string strSQL = string.Empty;
            string strObjectName = CommanPropertyClass.ObjectName.Replace("'", "''");
            string strStartState = CommanPropertyClass.StartState.Replace("'", "''");
            string strTransitionType = CommanPropertyClass.TransitionType;
            string strEndState = CommanPropertyClass.EndState;
            string strActionCode = CommanPropertyClass.ActionCode.Replace("'", "''");

            try
            {
                if (strTransMode == "ADD")
                {
                    strSQL = "SELECT ActionCode FROM StateTransitions WHERE ObjectType='" + strObjectName + "' AND StartState='" + strStartState + "' AND ActionCode = '" + strActionCode + "'";

                    // ExecuteScalar yields null when no row matches, which gives false.
                    if (db.ExecuteScalar(CommandType.Text, strSQL) == null)
                    {
                        //Action code allowed only for single transition
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // The select list returns StartState, EndState and ActionCode in that order,
                    // so ItemArray[1] below is EndState. strEndState is compared in memory only,
                    // which is why it is used without quote-doubling.
                    strSQL = "SELECT StartState,EndState,ActionCode FROM StateTransitions WHERE ObjectType='" + strObjectName + "' AND StartState='" + strStartState + "' AND ActionCode = '" + strActionCode + "'";

                    using (DataSet ds = db.ExecuteDataSet(CommandType.Text, strSQL))
                    {
                        if(ds != null)
                        {
                            DataTable dt = ds.Tables[0];
                            if (dt.Rows.Count > 0)
                            {                                
                                for (int i = 0; i < dt.Rows.Count;i++ )
                                {                                    
                                    // The comparison is ordinal and case-sensitive. For example,
                                    // with current end state "B" and stored end states "B" and "C"
                                    // for the same code, the "C" row gives true.
                                    if (strEndState != dt.Rows[i].ItemArray[1].ToString())
                                    {
                                        //Action code allowed only for same start state, end state
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Validates the snapshot fields, refuses a duplicate object/start/end triple, and adds a
        /// new row to the shared table only; nothing reaches the database until
        /// saveStateTransitions. It returns false after a validation or duplicate message. It also
        /// returns false when an exception is logged, for instance when the shared table has not
        /// been loaded.
        /// </summary>
        public bool SaveStateTransitions()
        {
            try
            {
                if (ValidateStateTransition())
                {
                    // Existence is checked against the database and against the in-memory table,
                    // so a duplicate added in memory but not yet saved is also found here.
                    if (CheckTransitionExist(mstrObjectType, mstrStartState, mstrEndState) || dtStateTransition.Select("ObjectType = '" + mstrObjectType.Replace("'", "''") + "' AND StartState = '" + mstrStartState.Replace("'", "''") + "' AND EndState = '" + mstrEndState.Replace("'", "''") + "'").Length > 0)
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "State transition already exist"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    DataRow dr = dtStateTransition.NewRow();
                    dr["ObjectType"] = mstrObjectType;
                    dr["StartState"] = mstrStartState;
                    dr["EndState"] = mstrEndState;
                    // Only the first letter of the mode is stored; for example, "Manual" is saved
                    // as "M".
                    dr["TransMode"] = mstrTransitionMode.Substring(0, 1).Replace("'", "''");
                    // The priority text is assigned to the Int32 column and converted by the
                    // DataRow. Text that does not parse throws, which is logged and returns false.
                    dr["AutoPriority"] = mstrPriority;
                    dr["AutoRules"] = mstrRule;
                    dr["ManualPrivs"] = mstrManualPrivs;
                    dr["ManualESignDialog"] = mstrDialog;
                    dr["NotifyType"] = mstrNotifyType;
                    dr["NotifyTarget"] = mstrNotifyTarget;
                    dr["Comments"] = "";
                    dr["ActionCode"] = mstrActionCode;
                    // Places the new row after all existing ones in load order.
                    dr["TempRowOrder"] = GetMaxStateTransRowOrder();
                    dtStateTransition.Rows.Add(dr);

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }

        }

        /// <summary>
        /// Returns one past the largest TempRowOrder, or 0 when the table is missing or empty. For
        /// example, orders 0, 1 and 4 give 5. Any failure is swallowed and gives 0, such as every
        /// TempRowOrder being null or a maximum outside the Int16 range.
        /// </summary>
        private int GetMaxStateTransRowOrder()
        {
            int retValue = 0;
            try
            {
                if (dtStateTransition != null && dtStateTransition.Rows.Count != 0)
                {
                    retValue = Convert.ToInt16(dtStateTransition.Compute("MAX(TEMPROWORDER)", string.Empty)) + 1;
                }
            }
            catch { }
            return retValue;
        }

        /// <summary>
        /// Finds the row by its old object, start state and end state, and overwrites its fields
        /// from the snapshot, leaving Comments and TempRowOrder unchanged. It returns true after
        /// validation whether or not a row matched. If the new key equals another row's key, the
        /// primary key makes the assignment throw, which is logged as false. The change stays in
        /// memory until saveStateTransitions.
        /// </summary>
        public bool UpdateStateTransitions(string strOldObject, string strOldStartState, string strOldEndState)
        {
            DataRow[] objRows;
            int rowInd;

            try
            {
                if (ValidateStateTransition())
                {
                    objRows = null;
                    
                    // DataTable.Select compares without regard to case by default, and it skips
                    // rows already marked deleted.
                    objRows = dtStateTransition.Select("ObjectType = '" + strOldObject.Replace("'", "''") + "' AND StartState = '" + strOldStartState.Replace("'", "''") + "' AND EndState = '" + strOldEndState.Replace("'", "''") + "'");

                    if (objRows.Length > 0)
                    {
                        rowInd = dtStateTransition.Rows.IndexOf(objRows[0]);

                        dtStateTransition.Rows[rowInd]["ObjectType"] = mstrObjectType;
                        dtStateTransition.Rows[rowInd]["StartState"] = mstrStartState;
                        dtStateTransition.Rows[rowInd]["EndState"] = mstrEndState;
                        dtStateTransition.Rows[rowInd]["TransMode"] = mstrTransitionMode.Substring(0, 1).Replace("'", "''");
                        dtStateTransition.Rows[rowInd]["AutoPriority"] = mstrPriority;
                        dtStateTransition.Rows[rowInd]["AutoRules"] = mstrRule;
                        dtStateTransition.Rows[rowInd]["ManualPrivs"] = mstrManualPrivs;
                        dtStateTransition.Rows[rowInd]["ManualESignDialog"] = mstrDialog;
                        dtStateTransition.Rows[rowInd]["NotifyType"] = mstrNotifyType;
                        dtStateTransition.Rows[rowInd]["NotifyTarget"] = mstrNotifyTarget;
                        dtStateTransition.Rows[rowInd]["ActionCode"] = mstrActionCode;
                    }

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Renames a state in the database for the snapshot object type, first where it is the
        /// start state and then where it is the end state. A transition from the state to itself
        /// matches both statements and ends with both columns renamed. The statements run
        /// separately, so if the second fails, the first stays applied. The shared in-memory table
        /// is not updated.
        /// </summary>
        public bool UpdateStateTransitions(string strOldState, string strNewState)
        {
            string strSQL = "";
            DataRow dr;
            try
            {
                strSQL = "Update StateTransitions Set StartState = '" + strNewState.Replace("'", "''") + "' WHERE ObjectType = '" + mstrObjectType.Replace("'", "''") + "' AND StartState = '" + strOldState.Replace("'", "''") + "'";
                db.ExecuteNonQuery(CommandType.Text, strSQL);

                strSQL = "Update StateTransitions Set EndState = '" + strNewState.Replace("'", "''") + "' WHERE ObjectType = '" + mstrObjectType.Replace("'", "''") + "' AND EndState = '" + strOldState.Replace("'", "''") + "'";
                db.ExecuteNonQuery(CommandType.Text, strSQL);

                return true;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Renames an action code on every transition of the snapshot object type that uses it, in
        /// the database only; ACTIONCODES itself is not changed here. Returns true even when no row
        /// matched.
        /// </summary>
        public bool UpdateStateTransitionsAsPerActionCode(string strOldActionCode, string strNewActionCode)
        {
            string strSQL = "";
            DataRow dr;
            try
            {
                strSQL = "Update StateTransitions Set ActionCode = '" + strNewActionCode.Replace("'", "''") + "' WHERE ObjectType = '" + mstrObjectType.Replace("'", "''") + "' AND ActionCode = '" + strOldActionCode.Replace("'", "''") + "'";
                db.ExecuteNonQuery(CommandType.Text, strSQL);
                return true;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Because the method is static, it reads the object, start state and end state from
        /// CommanPropertyClass directly. It removes the first matching row from the shared table
        /// and records a copy in the deletion list for saveStateTransitions. It returns true
        /// whether or not a row matched. Errors, such as tables not yet loaded, are logged as
        /// false.
        /// </summary>
        public static bool DeleteStateTransitions()
        {
            string strObjectType = "";
            string strStartState = "";
            string strEndState = "";

            strObjectType = LWPlatform.CommanPropertyClass.ObjectName;
            strStartState = LWPlatform.CommanPropertyClass.StartState;
            strEndState = LWPlatform.CommanPropertyClass.EndState;

            try
            {
                string strSQL = "Delete FROM StateTransitions " + "WHERE ObjectType = '" + strObjectType.Replace("'", "''") + "' AND StartState = '" + strStartState.Replace("'", "''") + "' AND EndState = '" + strEndState.Replace("'", "''") + "'";

                DataRow[] objRows = null;
                objRows = dtStateTransition.Select("ObjectType = '" + strObjectType.Replace("'", "''") + "' AND StartState = '" + strStartState.Replace("'", "''") + "' AND EndState = '" + strEndState.Replace("'", "''") + "'");

                if (objRows.Length > 0)
                {
                    // The copy is taken before Delete, because a deleted row's current values can
                    // no longer be read. Comments is emptied and TempRowOrder set to 0;
                    // saveStateTransitions uses only the object, start state and end state.
                    DataRow objRow = dtStateTransitionDeleted.NewRow();
                    objRow["ObjectType"] = objRows[0]["ObjectType"];
                    objRow["StartState"] = objRows[0]["StartState"];
                    objRow["EndState"] = objRows[0]["EndState"];
                    objRow["TransMode"] = objRows[0]["TransMode"];
                    objRow["AutoPriority"] = objRows[0]["AutoPriority"];
                    objRow["AutoRules"] = objRows[0]["AutoRules"];
                    objRow["ManualPrivs"] = objRows[0]["ManualPrivs"];
                    objRow["ManualESignDialog"] = objRows[0]["ManualESignDialog"];
                    objRow["NotifyType"] = objRows[0]["NotifyType"];
                    objRow["NotifyTarget"] = objRows[0]["NotifyTarget"];
                    objRow["Comments"] = "";
                    objRow["ActionCode"] = objRows[0]["ActionCode"];
                    objRow["TempRowOrder"] = 0;
                    dtStateTransitionDeleted.Rows.Add(objRow);

                    int rowInd = dtStateTransition.Rows.IndexOf(objRows[0]);
                    // Delete marks a loaded row so that the next save sends a DELETE. A row added
                    // since the load and not yet saved is removed outright instead.
                    dtStateTransition.Rows[rowInd].Delete();
                }

                return true;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes from the database every transition of the current CommanPropertyClass object
        /// that starts or ends at the state, then the matching Transition_Location rows. The
        /// location cleanup runs only when at least one transition was deleted, and false is
        /// returned when none was. The shared table and State_Location are not touched.
        /// </summary>
        public bool DeleteStateTransitions(string StateName)
        {
            string strObjectType = "";
            strObjectType = LWPlatform.CommanPropertyClass.ObjectName;

            string strSQL = "";
            try
            {
                strSQL = "Delete FROM StateTransitions " + "WHERE ObjectType = '" + strObjectType.Replace("'", "''") + "'" + " AND (StartState = '" + StateName.Replace("'", "''") + "' OR EndState = '" + StateName.Replace("'", "''") + "' )";
                
                if (db.ExecuteNonQuery(CommandType.Text, strSQL) > 0)
                {
                    strSQL = "Delete FROM Transition_Location " + "WHERE Object_Name = '" + strObjectType.Replace("'", "''") + "'" + " AND (StartState = '" + StateName.Replace("'", "''") + "' OR EndState = '" + StateName.Replace("'", "''") + "' )";
                    
                    db.ExecuteNonQuery(CommandType.Text, strSQL);

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reads the matching transitions before deleting them, because their start and end states
        /// are needed afterwards to remove Transition_Location rows. Location rows are removed only
        /// when the delete affected at least one row. Returns false when nothing was deleted.
        /// </summary>
        public bool DeleteStateTransitionsAsPerActionCode(string strActionCode)
        {
            string strObjectName = LWPlatform.CommanPropertyClass.ObjectName;
            DataTable dt = null;
            string strSQL = "";

            try
            {
                strSQL = "SELECT ObjectType, StartState,EndState,ActionCode,TransMode,AutoPriority FROM StateTransitions " + "WHERE ObjectType = '" + strObjectName.Replace("'", "''") + "'" + " AND ActionCode = '" + strActionCode.Replace("'", "''") + "'";
                using (DataSet objDS = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    if (objDS != null)
                    {
                        dt = objDS.Tables[0];
                    }
                }

                strSQL = "DELETE FROM StateTransitions " + "WHERE ObjectType = '" + strObjectName.Replace("'", "''") + "'" + " AND ActionCode = '" + strActionCode.Replace("'", "''") + "'";
                if (db.ExecuteNonQuery(CommandType.Text, strSQL) > 0)
                {
                    if (dt != null)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // ItemArray positions follow the select list: index 1 is StartState
                            // and index 2 is EndState.
                            strSQL = "DELETE FROM Transition_Location " + "WHERE Object_Name = '" + strObjectName.Replace("'", "''") + "' AND StartState = '" + (dt.Rows[i].ItemArray[1].ToString()).Replace("'", "''") + "' AND EndState = '" + ((dt.Rows[i].ItemArray[2].ToString()).Replace("'", "''")) + "'";
                            db.ExecuteNonQuery(CommandType.Text, strSQL);
                        }

                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Uses StateObjectName and StateName, not the transition properties. It deletes the
        /// StateMaster row and, only when one was deleted, its State_Location rows. Transitions
        /// that refer to the state are not removed here.
        /// </summary>
        public bool DeleteState()
        {
            string strObjectType = "";
            string strStateName = "";
            string strSQL = "";

            strObjectType = LWPlatform.CommanPropertyClass.StateObjectName;
            strStateName = LWPlatform.CommanPropertyClass.StateName;
            try
            {
                strSQL = "Delete FROM StateMaster " + "WHERE ObjectType = '" + strObjectType.Replace("'", "''") + "'" + " AND StateName = '" + strStateName.Replace("'", "''") + "'";
                if (db.ExecuteNonQuery(CommandType.Text, strSQL) > 0)
                {
                    strSQL = "Delete FROM State_Location " + "WHERE Object_Name = '" + strObjectType.Replace("'", "''") + "'" + " AND State = '" + strStateName.Replace("'", "''") + "'";
                    db.ExecuteNonQuery(CommandType.Text, strSQL);
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Removes the ACTIONCODES row for the current object and action code, returning true only
        /// when a row was deleted. Transitions that use the code are not changed here.
        /// </summary>
        public bool DeleteActionCode()
        {
            string strObjectType = "";
            string strActionLabel = "";
            string strSQL = "";

            strObjectType = LWPlatform.CommanPropertyClass.ObjectName;
            strActionLabel = LWPlatform.CommanPropertyClass.ActionCode;
            try
            {
                strSQL = "DELETE FROM ACTIONCODES" + " WHERE OBJECTTYPE = '" + strObjectType.Replace("'", "''") + "'" + " AND ACTIONCODE = '" + strActionLabel.Replace("'", "''") + "'";

                if (db.ExecuteNonQuery(CommandType.Text, strSQL) > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns every stored transition of the snapshot object type that leaves the given start
        /// state, highest AutoPriority first. On error, an empty DataTable with no columns is
        /// returned.
        /// </summary>
        public DataTable GetStateTransitions(string StartState)
        {
            DataSet objDS = new DataSet();
            DataTable dt = new DataTable();
            string strSQL = "";

            
            strSQL = "Select * from StateTransitions Where ObjectType = '" + mstrObjectType.ToUpper().Replace("'", "''") + "' AND StartState = '" + StartState.Replace("'", "''") + "' ORDER BY StateTransitions.AutoPriority DESC";
            
            try
            {
                using (objDS = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    dt = objDS.Tables[0];
                }
                return dt;
            }
                
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return dt;
            }
        }

        /// <summary>
        /// Lists every state name of the object type, with no filter on state type. On error, an
        /// empty table without columns is returned.
        /// </summary>
        public DataTable GetStartStates(string strLWObject)
        {
            DataSet objDS = new DataSet();
            DataTable dt = new DataTable();
            string strSQL = "";

            try
            {
                strSQL = "Select StateName From StateMaster WHERE ObjectType = '" + strLWObject.Replace("'", "''") + "'";
                using (objDS = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    dt = objDS.Tables[0];
                }

                return dt;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return dt;
            }
        }

        public DataTable GetEndStates(string strLWObject)
        {
            DataSet objDS = new DataSet();
            DataTable dt = new DataTable();
            string strSQL = "";

            try
            {
                // StateType <> 'NULL' compares against the text NULL, not SQL NULL. Under standard
                // SQL comparison, rows whose StateType is actually NULL are also left out, because
                // the comparison is not true for them.
                strSQL = "Select StateName From StateMaster WHERE StateType <> 'NULL' AND ObjectType = '" + strLWObject.Replace("'", "''") + "'";
                using (objDS = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    dt = objDS.Tables[0];
                }

                return dt;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return dt;
            }
        }

        public DataTable GetPrivileges()
        {
            DataSet objDS = new DataSet();
            DataTable dt = new DataTable();
            string strSQL = "";

            try
            {
                // Returns the URVALUE column of every PRIVS row, with no object filter.
                strSQL = "Select URVALUE From PRIVS";

                using (objDS = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    dt = objDS.Tables[0];
                }

                return dt;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return dt;
            }
        }

        public DataTable GetNotificationTypes()
        {
            DataSet objDS = new DataSet();
            DataTable dt = new DataTable();
            string strSQL = "";

            try
            {
                // Only message types with IsNotification = 1 are listed.
                strSQL = "Select MsgTypeName From BMessageTypes WHERE IsNotification = 1";
                using (objDS = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    dt = objDS.Tables[0];
                }

                return dt;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return dt;
            }
        }

        public DataTable GetLWObjects()
        {
            DataSet objDS = new DataSet();
            DataTable dt = new DataTable();
            string strSQL = "";

            try
            {
                // DISTINCT with ORDER BY gives each object name once, in sorted order.
                strSQL = "Select distinct Object_Name From LWObjects order by Object_Name";
                using (objDS = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    dt = objDS.Tables[0];
                }

                return dt;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return dt;
            }
        }

        public DataTable GetActionCodes(string strLWObject)
        {
            DataSet objDS = new DataSet();
            DataTable dt = new DataTable();
            string strSQL = "";

            try
            {
                // The first SELECT yields a blank entry with code '0' once per ACTIONCODES row,
                // and UNION collapses those copies to one row. If ACTIONCODES has no rows at all,
                // no blank entry appears. The whole list is sorted by ACTIONCODE as text, so '0'
                // takes its place among the codes rather than always coming first.
                strSQL = "SELECT '' AS \"ACTION CODE\",'0' AS ACTIONCODE FROM ACTIONCODES " +
                            "UNION " +
                            "(SELECT ACTIONCODE AS \"ACTION CODE\",ACTIONCODE FROM ACTIONCODES WHERE OBJECTTYPE = '" + strLWObject.Replace("'", "''") + "') ORDER BY ACTIONCODE";

                using (objDS = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    dt = objDS.Tables[0];
                }              
                return dt;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return dt;
            }
        }

        /// <summary>
        /// Returns the label stored for the code and object. It returns an empty string when no row
        /// matches, when the stored value is DBNull, or when the query fails.
        /// </summary>
        public string GetActionLabel(string strActionCode, string strObject)
        {
            string strSQL = string.Empty;

            strActionCode = strActionCode.Replace("'", "''");
            strObject = strObject.Replace("'", "''");

            string strActionLabel = string.Empty;            
            try
            {
                strSQL = "SELECT ACTIONLABEL FROM ACTIONCODES WHERE OBJECTTYPE = '" + strObject + "' AND ACTIONCODE='" + strActionCode + "'";
                object objActionLabel = db.ExecuteScalar(CommandType.Text, strSQL);

                strActionLabel = objActionLabel != null ? objActionLabel.ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
            }
            return strActionLabel;
        }

        /// <summary>
        /// Same lookup as GetActionLabel, but it reads ACTIONTYPE, with the same empty-string
        /// results for no row, DBNull or failure.
        /// </summary>
        public string GetActionType(string strActionCode, string strObject)
        {
            string strSQL = string.Empty;

            strActionCode = strActionCode.Replace("'", "''");
            strObject = strObject.Replace("'", "''");

            string strActionType = string.Empty;
            try
            {
                strSQL = "SELECT ACTIONTYPE FROM ACTIONCODES WHERE OBJECTTYPE = '" + strObject + "' AND ACTIONCODE='" + strActionCode + "'";
                object objActionType = db.ExecuteScalar(CommandType.Text, strSQL);
                strActionType = objActionType != null ? objActionType.ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
            }
            return strActionType;
        }

        /// <summary>
        /// Checks the code across all object types; IsActionCodeAssociatedWithObject limits the
        /// check to one object. A failed query reads as false.
        /// </summary>
        public bool IsActionCodeExist(string strActionCode)
        {
            string strSQL = "";

            strActionCode = strActionCode.Replace("'", "''");
            try
            {

                strSQL = "SELECT ACTIONCODE FROM ACTIONCODES WHERE ACTIONCODE='" + strActionCode + "'";

                if (db.ExecuteScalar(CommandType.Text, strSQL) != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        public bool IsActionCodeAssociatedWithObject(string strActionCode, string strObject)
        {
            string strSQL = "";

            try
            {
                // ExecuteScalar returns null only when no row matches, so a found row gives true.
                strSQL = "SELECT ACTIONCODE FROM ACTIONCODES WHERE OBJECTTYPE = '" + strObject.Replace("'", "''") + "' AND ACTIONCODE='" + strActionCode.Replace("'", "''") + "'";
                if (db.ExecuteScalar(CommandType.Text, strSQL) != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// True when the label is already held by a code other than strActionCode for this object.
        /// For example, with "Approve" stored for codes "A1" and "A2", passing "A1" finds the "A2"
        /// row and gives true. If the label is stored only for "A1", the result is false.
        /// </summary>
        public bool IsActionLabelAssociatedWithObject(string strActionLabel, string strObject, string strActionCode)
        {
            string strSQL = "";
            try
            {
                strSQL = "SELECT ACTIONCODE FROM ACTIONCODES WHERE OBJECTTYPE = '" + strObject.Replace("'", "''") + "' AND ACTIONLABEL='" + strActionLabel.Replace("'", "''") + "'";
                using (DataSet ds = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    if (ds != null)
                    {
                        DataTable dt = ds.Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (strActionCode != dt.Rows[i].ItemArray[0].ToString().Replace("'", "''"))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }

        /// <summary>
        /// True when the object type has a StateMaster row with this name. Unlike CheckConsistency,
        /// this query filters on the object type.
        /// </summary>
        public bool IsStateAssociatedWithObject(string strState, string strObject)
        {
            string strSQL = "";

            try
            {
                strSQL = "Select StateName from StateMaster WHERE OBJECTTYPE = '" + strObject.Replace("'", "''") + "' AND StateName='" + strState.Replace("'", "''") + "'";
                if (db.ExecuteScalar(CommandType.Text, strSQL) != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.INTERNAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return false;
            }
        }
    }
}
