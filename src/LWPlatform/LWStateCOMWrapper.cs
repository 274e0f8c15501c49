/*
 * Runs a database-backed state machine for one LWObjects record. It reads the record's
 * Current_State, looks up allowed moves in StateTransitions, checks rule strings, user privileges
 * and optional e-signature dialogs, and writes the new state back. The constructor builds the
 * record's identity from the object's unique key pairs and loads the starting state. Each database
 * helper opens the shared connection, runs one parameterized query and closes it in finally, so
 * the helpers run one after another and never nest. SetAndManageTransientState is the hub: after a
 * successful write it reads the state's StateType and, for TRANSIENT states, chains into
 * PerformAutomaticTransition, which can call back into it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Reflection;


namespace LWPlatform
{
    /// <summary>
    /// Holds the per-record context that every query needs: the object type, its table name, the
    /// key column/value pairs and the current and persisted state strings.
    /// </summary>
    public class LWStateCOMWrapper
    {
        /// <summary>
        /// Created only when the constructor receives a non-empty connection string. It is shared
        /// by every query helper, each of which opens it and closes it again in its own finally
        /// block.
        /// </summary>
        OleDbConnection Conn;
        OleDbCommand Cmd;
        public LWObjects LWObject;
        /// <summary>
        /// Evaluates each single rule word for ValidateRule against LWObject and the connection
        /// string.
        /// </summary>
        public LWRules LWRules = new LWRules();

        /// <summary>
        /// The string "NULL" stands for "no state". Each transition method reloads this value from
        /// the database before it acts.
        /// </summary>
        private string CurrentState = "NULL";
        public string pCurrentState
        {
            get { return CurrentState; }
            set { CurrentState = value; }
        }

        private string PersistedState = "NULL";
        /// <summary>
        /// Unlike pCurrentState, assigning this property records an audit entry of old and new
        /// value first. The constructor writes the field directly, so loading the initial state is
        /// not audited.
        /// </summary>
        public string pPersistedState
        {
            get { return PersistedState; }
            set
            {
            List<AuditProperty> AuditPropertyList = new List<AuditProperty>();
            AuditProperty AuditPropertyObj = new AuditProperty();
            AuditPropertyObj.PropertyName = "pPersistedState";
            AuditPropertyObj.DataType = LWAuditFactory.PropertyDataTypeEnum.STRING;
            AuditPropertyObj.OriginalValue = pPersistedState;
            AuditPropertyObj.NewValue = value;

            AuditPropertyList.Add(AuditPropertyObj);
            // The audit row is tied to the object type, the space-joined key values in LWOBJECTID
            // and the user's initials.
            oAuditFactory.Add(AuditPropertyList, false, LWObject.getType, false, LWOBJECTID, LogonInfo.UserInitials); 

                PersistedState = value;
            }
        }

        /// <summary>
        /// Used as the ObjectType filter in the StateMaster and StateTransitions queries.
        /// </summary>
        string LWOBJECT_TYPE = "";
        /// <summary>
        /// Table that holds the record. It is concatenated into the SELECT and UPDATE text, while
        /// key values go in as parameters.
        /// </summary>
        string LWOBJECT_TABLE = "";
        /// <summary>
        /// The key values joined by single spaces in Hashtable enumeration order. For example,
        /// values 12 and A give "12 A" or "A 12".
        /// </summary>
        string LWOBJECTID = "";
        /// <summary>
        /// Maps key column name to value. Every WHERE clause adds one "AND column = ?" per entry.
        /// </summary>
        Hashtable UniqueKeyValuePair = new Hashtable();

        /// <summary>
        /// Used only by the transition methods to check that a file object's file exists before any
        /// state change.
        /// </summary>
        public LWState lwStateObj;

        /// <summary>
        /// Combined result that ValidateRule builds through SetFinalResult. It is an instance
        /// field, so its value carries over between ValidateRule calls.
        /// </summary>
        internal bool FinalResult;

        string strConnectionString;

        /// <summary>
        /// Comments typed into the last e-signature dialog that was accepted.
        /// </summary>
        string ESignComments = "";

        /// <summary>
        /// Replaced in the constructor by localized text and used as the caption for file-missing
        /// message boxes.
        /// </summary>
        string MSG_TITLE = "PRILETOR - State Management";

        LWAuditFactory oAuditFactory = new LWAuditFactory();
        
        //***************************************************************************
        public LWStateCOMWrapper(LWObjects LWObject, string ConnectionString)
        {
            // Any failure here is shown in a message box and logged. The object is still
            // constructed, with whatever fields had been set before the error.
            try
            {
                strConnectionString = ConnectionString;
                if (strConnectionString != "")
                {
                    Conn = new OleDbConnection(strConnectionString);
                }

                this.LWObject = LWObject;
                LWOBJECT_TYPE = LWObject.getType.ToString();
                LWOBJECT_TABLE = LWObject.getTableName;
                UniqueKeyValuePair = LWObject.getUniqueKeyValuePair;
                // The same Hashtable is enumerated again in each query builder, so within one
                // query the column list and the parameter values stay aligned.
                IDictionaryEnumerator UniqueKeyValuePairEnumerator = UniqueKeyValuePair.GetEnumerator();
                while (UniqueKeyValuePairEnumerator.MoveNext())
                {
                    LWOBJECTID += " " + UniqueKeyValuePairEnumerator.Value.ToString();
                }
                LWOBJECTID = LWOBJECTID.Trim();

                // Must follow the assignments of LWOBJECT_TABLE and UniqueKeyValuePair, because
                // GetCurrentState builds its query from them.
                CurrentState = GetCurrentState();
                // Writes the field rather than pPersistedState, so the initial state creates no
                // audit entry.
                PersistedState = CurrentState;
                pCurrentState = CurrentState;
                MSG_TITLE = Localize.GetLocalText((int)LocalizeType.Default, "PRILETOR") + " - " + Localize.GetLocalText((int)LocalizeType.Default, "State Management");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "LWStateCOMWrapper", strConnectionString);
            }
        }

        //***************************************************************************
        private void AddParameters(OleDbParameterCollection Parameters, params string[] Values)
        {
            // OleDb binds "?" markers by position, so callers must pass values in the same order
            // as the markers in the SQL. A null value is bound as an empty string.
            foreach (string Value in Values)
            {
                Parameters.AddWithValue("?", Value ?? "");
            }
        }


        //***************************************************************************
        protected internal string[] BreakRuleInArray(string Rule)
        {
            // Splits a rule on spaces and strips every parenthesis, so grouping is lost. For
            // example, "(A AND B) OR C" becomes A, AND, B, OR, C.
            string strRule = "";
            string ruleWord = "";
            int intPos = -1;
            strRule = Rule;
            ArrayList RuleArrayList = new ArrayList();
            try
            {
                while (strRule != "")
                {
                    intPos = strRule.IndexOf(" ");
                    if (intPos >= 0)
                    {
                        ruleWord = strRule.Substring(0, intPos);
                        ruleWord = ruleWord.Replace("(", "");
                        ruleWord = ruleWord.Replace(")", "");
                        RuleArrayList.Add(ruleWord);
                        // The remainder keeps its leading space and is then trimmed, so runs of
                        // several spaces never yield empty words.
                        strRule = strRule.Substring(intPos, strRule.Length - intPos);
                        strRule = strRule.Trim();
                    }
                    else
                    {
                        // No space left: the remainder is the last word.
                        RuleArrayList.Add(strRule.Replace("(", "").Replace(")", ""));
                        strRule = "";
                    }
                }
                return (string[])RuleArrayList.ToArray(typeof(string));
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "BreakRuleInArray", strConnectionString);
                // On error, returns whatever words were collected so far.
                return (string[])RuleArrayList.ToArray(typeof(string));
            }
        }


        //***************************************************************************
        protected internal bool SetFinalResult(bool FinalResult, bool CurrentResult, string Operator)
        {
            // The initial operator " " replaces the result with the current one, AND and OR
            // combine the two, and any other operator leaves FinalResult unchanged. For example,
            // true combined with false under OR stays true.
            switch (Operator.ToUpper())
            {
                case " ":
                    FinalResult = CurrentResult;
                    break;
                case "AND":
                    FinalResult = FinalResult && CurrentResult;
                    break;
                case "OR":
                    FinalResult = FinalResult || CurrentResult;
                    break;
            }
            return FinalResult;
        }

        /// <summary>
        /// Evaluates strictly left to right, with no operator precedence. For "A OR B AND C" with A
        /// true and B, C false: A gives true, OR B gives true, AND C gives false, which is ((A OR
        /// B) AND C).
        /// </summary>
        public bool ValidateRule(string Rule)
        {
            int i;
            bool Result = false;
            string Operator = " ";
            try
            {
                // An empty or single-space rule counts as satisfied, so such a transition has no
                // condition.
                if (Rule == "" || Rule == " ") return true;
                string[] RuleArray = BreakRuleInArray(Rule);
                for (i = 0; i < RuleArray.Length; i++)
                {
                    // AND and OR are matched case-insensitively. They only set the operator for
                    // the next word and are not themselves checked as rules.
                    switch (RuleArray[i].ToString().ToUpper())
                    {
                        case "AND":
                            Operator = "AND";
                            continue;
                        case "OR":
                            Operator = "OR";
                            continue;
                        default:
                            break;
                    }
                    // Rule words are uppercased before LWRules.CheckRule sees them.
                    Result = LWRules.CheckRule((RuleArray[i].ToString()).ToUpper(),LWObject, strConnectionString);
                    // The operator is not reset after use, so two rule words in a row are joined
                    // by the last operator seen.
                    FinalResult = SetFinalResult(FinalResult, Result, Operator);
                }
                return FinalResult;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "ValidateRule", strConnectionString);
                // Any exception makes the rule count as failed.
                return false;
            }
        }

        //***************************************************************************
        internal bool SetState(string EndState)
        {
            string strUpdateQuery = "";
            List<string> KeyValues = new List<string>();
            try
            {
                // "Where 1=1" lets every key condition start with AND. Keys ID and REV give "...
                // SET Current_State = ? Where 1=1 AND ID = ? AND REV = ?".
                strUpdateQuery = "UPDATE " + LWOBJECT_TABLE + " SET Current_State = ? Where 1=1 ";
                IDictionaryEnumerator UniqueKeyValuePairEnumerator = UniqueKeyValuePair.GetEnumerator();
                while (UniqueKeyValuePairEnumerator.MoveNext())
                {
                    strUpdateQuery = strUpdateQuery + " AND " + UniqueKeyValuePairEnumerator.Key.ToString() + " = ?";
                    KeyValues.Add(UniqueKeyValuePairEnumerator.Value.ToString());
                }
                Conn.Open();
                Cmd = new OleDbCommand(strUpdateQuery, Conn);
                Cmd.CommandType = CommandType.Text;
                // EndState is bound first because its marker comes before the key markers in the
                // SQL.
                AddParameters(Cmd.Parameters, EndState);
                AddParameters(Cmd.Parameters, KeyValues.ToArray());
                // True only when at least one row was updated. If no record matches the keys, the
                // result is false.
                if (Cmd.ExecuteNonQuery() > 0) return true;
                else return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "SetState", strConnectionString);
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }

        //***************************************************************************
        internal string GetStateType(string State)
        {
            // Looks up the state's type in StateMaster for this object type. Returns "" when no
            // row matches or on error.
            DataSet objDS = new DataSet();
            string strQuery = "";
            string strStateType = "";

            try
            {
                strQuery = "Select StateType from StateMaster Where StateName = ? AND ObjectType = ?";
                Conn.Open();
                OleDbDataAdapter daDataAdapter = new OleDbDataAdapter(strQuery, Conn);
                AddParameters(daDataAdapter.SelectCommand.Parameters, State, LWOBJECT_TYPE);
                daDataAdapter.Fill(objDS);
                // When several rows match, only the first row's StateType is used.
                if (objDS.Tables[0].Rows.Count > 0)
                {
                    strStateType = objDS.Tables[0].Rows[0]["StateType"].ToString();
                }
                return strStateType;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "GetStateType", strConnectionString);
                return strStateType;
            }
            finally
            {
                Conn.Close();
            }
        }


        //***************************************************************************
        internal DataSet GetStateTransitions(string StartState)
        {
            // Returns every transition that leaves StartState for this object type, highest
            // AutoPriority first, so callers that stop at the first usable row take the highest
            // priority.
            DataSet objDS = new DataSet();
            string strQuery = "";

            try
            {
                strQuery = "Select * from StateTransitions Where ObjectType = ? AND StartState = ? ORDER BY StateTransitions.AutoPriority DESC";
                Conn.Open();
                OleDbDataAdapter daDataAdapter = new OleDbDataAdapter(strQuery, Conn);
                AddParameters(daDataAdapter.SelectCommand.Parameters, LWOBJECT_TYPE, StartState);
                daDataAdapter.Fill(objDS);
                return objDS;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "GetStateTransitions", strConnectionString);
                // After an error the DataSet may have no tables. A caller's Tables[0] then throws
                // inside its own try block and that caller returns false.
                return objDS;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Same as the overload above, but narrowed to transitions that also end in EndState.
        /// </summary>
        internal DataSet GetStateTransitions(string StartState, string EndState)
        {
            DataSet objDS = new DataSet();
            string strQuery = "";

            try
            {
                strQuery = "Select * from StateTransitions Where ObjectType = ? AND StartState = ? AND EndState = ? ORDER BY StateTransitions.AutoPriority DESC";
                Conn.Open();
                OleDbDataAdapter daDataAdapter = new OleDbDataAdapter(strQuery, Conn);
                AddParameters(daDataAdapter.SelectCommand.Parameters, LWOBJECT_TYPE, StartState, EndState);
                daDataAdapter.Fill(objDS);
                return objDS;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "GetStateTransitions", strConnectionString);
                return objDS;
            }
            finally
            {
                Conn.Close();
            }
        }
        //***************************************************************************


        //***************************************************************************
        internal bool SetAndManageTransientState(string strEndState)
        {
            string strStateType = "";

            try
            {
                // The new state is written first. Classification and any follow-on transitions
                // only happen after the write succeeds.
                if (SetState(strEndState))
                {
                    strStateType = GetStateType(strEndState);
                    // Transient states are never recorded as persisted, so pPersistedState and its
                    // audit trail only see states where the record comes to rest.
                    if (strStateType != "TRANSIENT")
                        pPersistedState = strEndState;
                    pCurrentState = strEndState;
                    // A TRANSIENT state triggers an automatic move at once, and that result
                    // becomes this method's result. Consecutive transient states chain through
                    // this recursion.
                    if (strStateType == "TRANSIENT")
                    {
                        return PerformAutomaticTransition();
                    }

                    // A StateType of "NULL" hands over to PerformManualTransition, which looks for
                    // a transition from this state back to the same state.
                    if (strStateType == "NULL")
                    {
                        return PerformManualTransition(strEndState);
                    }

                    // Any other type, including "" for a state missing from StateMaster, ends
                    // successfully here.
                    return true;
                }
                else return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "SetAndManageTransientState", strConnectionString);
                return false;
            }
        }

        //***************************************************************************
        internal bool CheckManualPrivilege(string CurrentUser, string strManualPrivs)
        {
            DataSet objDS = new DataSet();
            string strQuery = "";

            try
            {
                // An empty privilege means the transition is open to everyone, and no query runs.
                if (strManualPrivs == "") return true;
                strQuery = "Select * From UResource Where UNUMBER = ? AND URTYPE = 'PRIV' AND URVALUE = ?";
                Conn.Open();
                OleDbDataAdapter daDataAdapter = new OleDbDataAdapter(strQuery, Conn);
                // The user id must convert to an integer. A non-numeric value throws, is logged,
                // and the check returns false.
                daDataAdapter.SelectCommand.Parameters.AddWithValue("?", Convert.ToInt32(CurrentUser));
                AddParameters(daDataAdapter.SelectCommand.Parameters, strManualPrivs);
                daDataAdapter.Fill(objDS);
                // Any UResource row of type PRIV with this value for the user grants the
                // privilege.
                if (objDS.Tables[0].Rows.Count > 0) return true;
                else return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "CheckManualPrivilege", strConnectionString);
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }

        //***************************************************************************
        internal bool CheckValidCurrentState(string strCurrentState)
        {
            // A state is valid when it appears as the start or end of any transition for this
            // object type. Callers reset to "NULL" when it does not.
            DataSet objDS = new DataSet();
            string strQuery = "";

            try
            {
                strQuery = "Select * from StateTransitions Where ObjectType = ? AND (StartState = ? OR EndState = ?)";
                Conn.Open();
                OleDbDataAdapter daDataAdapter = new OleDbDataAdapter(strQuery, Conn);
                // strCurrentState is bound twice because the query has one marker for StartState
                // and one for EndState.
                AddParameters(daDataAdapter.SelectCommand.Parameters, LWOBJECT_TYPE, strCurrentState, strCurrentState);
                daDataAdapter.Fill(objDS);
                if (objDS.Tables[0].Rows.Count > 0) return true;
                else return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "CheckValidCurrentState", strConnectionString);
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }

        //***************************************************************************
        public string GetCurrentState()
        {
            DataSet objDS = new DataSet();
            string strQuery = "";
            List<string> KeyValues = new List<string>();

            try
            {
                // Builds the WHERE clause from the key pairs the same way as SetState.
                strQuery = "Select Current_State from " + LWOBJECT_TABLE + " Where 1=1 ";
                IDictionaryEnumerator UniqueKeyValuePairEnumerator = UniqueKeyValuePair.GetEnumerator();
                while (UniqueKeyValuePairEnumerator.MoveNext())
                {
                    strQuery = strQuery + " AND " + UniqueKeyValuePairEnumerator.Key.ToString() + " = ?";
                    KeyValues.Add(UniqueKeyValuePairEnumerator.Value.ToString());
                }
                Conn.Open();
                OleDbDataAdapter daDataAdapter = new OleDbDataAdapter(strQuery, Conn);
                AddParameters(daDataAdapter.SelectCommand.Parameters, KeyValues.ToArray());
                daDataAdapter.Fill(objDS);
                // A missing record or an empty Current_State both yield "NULL".
                if (objDS.Tables[0].Rows.Count > 0 && objDS.Tables[0].Rows[0]["Current_State"].ToString() != "")
                    return objDS.Tables[0].Rows[0]["Current_State"].ToString();
                else return "NULL";
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "GetCurrentState", strConnectionString);
                // Errors also yield "NULL", so callers cannot tell a failed read from a record
                // with no state.
                return "NULL";
            }
            finally
            {
                Conn.Close();
            }
        }


        //***************************************************************************
        public bool PerformAutomaticTransition()
        {
            string FileType = "";
            string FileName = "";
            string PATH = "";
            DataTable objDT = new System.Data.DataTable();
            DataSet objDS = new DataSet();
            string strEndState = "";
            string strStartState = "";
            // This default is replaced by the user id before the only place it is used.
            string NotificationCode = "1";
            string NotifyType = "";
            string NotifyTarget = "";
            string Rule = "";
            try
            {
                // For file objects, the record's file must exist on disk before any transition.
                // Otherwise the user sees a message and the method returns false.
                if (LWObject.getIsFileObject)
                {
                    objDT = GetFileObject();
                    // Reads only the first row, so GetFileObject must return at least one row. An
                    // empty table throws here, and the catch returns false.
                    FileType = objDT.Rows[0]["ObjectType"].ToString();
                    FileName = objDT.Rows[0]["ObjectFileSpec"].ToString();
                    // Each recognized file type maps to its own folder under LogonInfo.DataPath.
                    // Any other type leaves PATH empty.
                    switch (FileType.ToUpper().Trim())
                    {
                        case "CRYSTAL":
                            PATH = LogonInfo.DataPath + "\\" + FileType;
                            break;
                        case "WORD":
                            PATH = LogonInfo.DataPath + "\\mswrport";
                            break;
                        case "ACCESS":
                            PATH = LogonInfo.DataPath + "\\AccRep\\AccCef";
                            break;
                        case "EXPORT":
                            PATH = LogonInfo.DataPath + "\\export";
                            break;
                    }
                    // A ModDate that cannot be parsed throws, and the catch returns false.
                    DateTime ModDate = DateTime.Parse(objDT.Rows[0]["ModDate"].ToString());

                    if (!lwStateObj.DoesExist(FileName, PATH))
                    {
                        MessageBox.Show(Localize.GetLocalText((int)LocalizeType.Default, "Selected file does not exist"), MSG_TITLE);
                        return false;
                    }
                }

                // Reloaded because SetState may just have changed the stored value.
                CurrentState = GetCurrentState();

                if (CurrentState == "")
                {
                    return SetAndManageTransientState("NULL");
                }

                // A state that no transition mentions is sent back to "NULL" through the normal
                // state-setting path.
                if (!CheckValidCurrentState(CurrentState))
                {
                    return SetAndManageTransientState("NULL");
                }
                objDS = GetStateTransitions(CurrentState);

                foreach (DataRow objDR in objDS.Tables[0].Rows)
                {
                    // Only automatic ("A") rows are considered. Because rows arrive by descending
                    // AutoPriority, the first one whose rule passes wins and later rows are not
                    // examined.
                    if (objDR["TransMode"].ToString() == "A")
                    {
                        Rule = "";
                        strEndState = objDR["EndState"].ToString();
                        strStartState = objDR["StartState"].ToString();
                        NotifyType = objDR["NotifyType"].ToString();
                        NotifyTarget = objDR["NotifyTarget"].ToString();
                        Rule = objDR["AutoRules"].ToString();
                        if (ValidateRule(Rule))
                        {
                            // The notification is queued before the state is written, with the
                            // user id as its code.
                            if (NotifyType != "")
                            {
                                NotificationCode = LogonInfo.UserID.ToString();
                                MessageQueueCOMWrapper.CreateNewMessage(NotifyType, "", NotifyTarget, "", "", "", "", NotificationCode, strConnectionString);
                            }
                            return SetAndManageTransientState(strEndState);
                        }
                    }
                }
                // No automatic transition applied, so the state stays as it was.
                return false;
            }
            catch (Exception err)
            {

                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "PerformAutomaticTransition", strConnectionString);
                return false;
            }

        }


        //***************************************************************************
        public bool PerformManualTransition(string strEndState)
        {
            DataTable objDT = new System.Data.DataTable();
            string FileType = "";
            string FileName = "";
            string PATH = "";
            string CurrentUser = "";
            string strMessage = "";
            DataSet objDS = new DataSet();
            string strManualPrivs = "";
            string strEndState_DS = "";
            string strStartState_DS = "";
            string ManualESignDialog = "";
            string adsPath = "";
            int pos1 = 0;
            int pos2 = 0;
            string NotifyType = "";
            string NotifyTarget = "";
            try
            {
                // Reloads the stored state so the transition starts from the database's current
                // value.
                CurrentState = GetCurrentState();
                if (LWObject.getIsFileObject)
                {
                    objDT = GetFileObject();
                    FileType = objDT.Rows[0]["ObjectType"].ToString();
                    FileName = objDT.Rows[0]["ObjectFileSpec"].ToString();
                    switch (FileType.ToUpper().Trim())
                    {
                        case "CRYSTAL":
                            PATH = LogonInfo.DataPath + "\\" + FileType;
                            break;
                        case "WORD":
                            PATH = LogonInfo.DataPath + "\\mswrport";
                            break;
                        case "ACCESS":
                            PATH = LogonInfo.DataPath + "\\AccRep\\AccCef";
                            break;
                        case "EXPORT":
                            PATH = LogonInfo.DataPath + "\\export";
                            break;
                    }
                    DateTime ModDate = DateTime.Parse(objDT.Rows[0]["ModDate"].ToString());

                    if (!lwStateObj.DoesExist(FileName, PATH))
                    {
                        MessageBox.Show(Localize.GetLocalText((int)LocalizeType.Default, "Selected file does not exist"), MSG_TITLE);
                        return false;
                    }
                }
                if (!CheckValidCurrentState(CurrentState))
                {
                    return SetAndManageTransientState("NULL");
                }
                // Only transitions from the current state to the requested end state are
                // candidates.
                objDS = GetStateTransitions(CurrentState, strEndState);

                // Candidates are tried in priority order. Rows whose privilege check fails are
                // skipped, and the first row that passes decides the outcome.
                foreach (DataRow objDR in objDS.Tables[0].Rows)
                {
                    strEndState_DS = objDR["EndState"].ToString();
                    strStartState_DS = objDR["StartState"].ToString();
                    ManualESignDialog = objDR["ManualESignDialog"].ToString();
                    NotifyType = objDR["NotifyType"].ToString();
                    NotifyTarget = objDR["NotifyTarget"].ToString();
                    strManualPrivs = objDR["ManualPrivs"].ToString();
                    CurrentUser = LogonInfo.UserID.ToString();

                    if (CheckManualPrivilege(CurrentUser, strManualPrivs))
                    {
                        if (ManualESignDialog != "")
                        {
                            // The "DEFAULT WITH AUTHENTICATION" setting is passed to the dialog as
                            // "AUTHENTICATION".
                            if (ManualESignDialog == "DEFAULT WITH AUTHENTICATION")
                            {
                                ManualESignDialog = "AUTHENTICATION";
                            }

                            strMessage = strMessage + "State transition of " + LWObject.getType + " from " + strStartState_DS + " state to " + strEndState_DS + " state.";
                            ESignDialog ESignDialogObj = new ESignDialog(ManualESignDialog, strMessage, strConnectionString);
                            // On OK the comments are kept and any notification is queued, then
                            // control falls through to the state write below.
                            if (ESignDialogObj.ShowDialog() == DialogResult.OK)
                            {
                                ESignComments = ESignDialogObj.ESignComments.ToString();
                                if (NotifyType != "")
                                {
                                    MessageQueue.CreateNewMessage(NotifyType, "", NotifyTarget, "", "", "", "", CurrentUser);
                                }
                            }
                            else
                            {
                                // Extracts the assembly version by taking the text after
                                // "Version=" up to the next comma, for the log entry.
                                adsPath = Assembly.GetExecutingAssembly().FullName;
                                pos1 = adsPath.IndexOf("Version");
                                adsPath = adsPath.Substring(pos1 + "Version=".Length, adsPath.Length - pos1 - "Version=".Length);
                                pos2 = adsPath.IndexOf(",");
                                adsPath = adsPath.Substring(0, pos2);
                                LWErrorHandler.LogErrorToDB(
                                        "Error while authenticating user in ESignature!", Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.DATABASE.ToString(), Application.ProductName,
                                        Assembly.GetExecutingAssembly().FullName, adsPath, this.ToString(), "PerformManualTransition");
                                // A cancelled or failed signature logs a MEDIUM-level entry and
                                // leaves the state unchanged.
                                return false;
                            }
                        }
                        // Reached with no dialog configured or after an accepted signature. The
                        // result of the write and its follow-ups is returned.
                        return SetAndManageTransientState(strEndState_DS);
                    }

                }
                // No candidate passed the privilege check, or no transition exists between the two
                // states.
                return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "PerformManualTransition", strConnectionString);
                return false;
            }
        }

        //***************************** ------- for action code ------ ***********************
        public bool PerformManualTransition(string ActionCode, bool IsActionCode)
        {
            // Chooses the transition by ActionCode instead of by target state. Unlike the other
            // overload, it does not first check that the current state is valid.
            DataTable objDT = new System.Data.DataTable();
            string FileType = "";
            string FileName = "";
            string PATH = "";
            string CurrentUser = "";
            string strMessage = "";
            DataSet objDS = new DataSet();
            string strActionCode = "";
            string strManualPrivs = "";
            string strEndState_DS = "";
            string strStartState_DS = "";
            string ManualESignDialog = "";
            string adsPath = "";
            int pos1 = 0;
            int pos2 = 0;
            string NotifyType = "";
            string NotifyTarget = "";
            try
            {
                CurrentState = GetCurrentState();
                if (LWObject.getIsFileObject)
                {
                    objDT = GetFileObject();
                    FileType = objDT.Rows[0]["ObjectType"].ToString();
                    FileName = objDT.Rows[0]["ObjectFileSpec"].ToString();
                    switch (FileType.ToUpper().Trim())
                    {
                        case "CRYSTAL":
                            PATH = LogonInfo.DataPath + "\\" + FileType;
                            break;
                        case "WORD":
                            PATH = LogonInfo.DataPath + "\\mswrport";
                            break;
                        case "ACCESS":
                            PATH = LogonInfo.DataPath + "\\AccRep\\AccCef";
                            break;
                        case "EXPORT":
                            PATH = LogonInfo.DataPath + "\\export";
                            break;
                    }
                    DateTime ModDate = DateTime.Parse(objDT.Rows[0]["ModDate"].ToString());
                    if (!lwStateObj.DoesExist(FileName, PATH))
                    {
                        MessageBox.Show(Localize.GetLocalText((int)LocalizeType.Default, "Selected file does not exist"), MSG_TITLE);
                        return false;
                    }
                }
                // Considers every transition leaving the current state, in descending AutoPriority
                // order.
                objDS = GetStateTransitions(CurrentState);

                foreach (DataRow objDR in objDS.Tables[0].Rows)
                {
                    strActionCode = objDR["ActionCode"].ToString();

                    // Rows without an action code can never match and are skipped.
                    if (strActionCode != "")
                    {
                        strManualPrivs = objDR["ManualPrivs"].ToString();
                        CurrentUser = LogonInfo.UserID.ToString();
                        // Action codes match case-insensitively.
                        if (string.Compare(strActionCode, ActionCode, true) == 0)
                        {
                            if (CheckManualPrivilege(CurrentUser, strManualPrivs))
                            {
                                strEndState_DS = objDR["EndState"].ToString();
                                strStartState_DS = objDR["StartState"].ToString();
                                ManualESignDialog = objDR["ManualESignDialog"].ToString();
                                NotifyType = objDR["NotifyType"].ToString();
                                NotifyTarget = objDR["NotifyTarget"].ToString();
                                if (ManualESignDialog != "")
                                {
                                    if (ManualESignDialog == "DEFAULT WITH AUTHENTICATION")
                                    {
                                        ManualESignDialog = "AUTHENTICATION";
                                    }

                                    strMessage = strMessage + "State transition of " + LWObject.getType + " from " + strStartState_DS + " state to " + strEndState_DS + " state.";
                                    ESignDialog ESignDialogObj = new ESignDialog(ManualESignDialog, strMessage, strConnectionString);
                                    if (ESignDialogObj.ShowDialog() == DialogResult.OK)
                                    {
                                        ESignComments = ESignDialogObj.ESignComments.ToString();
                                        if (NotifyType != "")
                                        {
                                            MessageQueue.CreateNewMessage(NotifyType, "", NotifyTarget, "", "", "", "", CurrentUser);
                                        }
                                    }
                                    else
                                    {
                                        adsPath = Assembly.GetExecutingAssembly().FullName;
                                        pos1 = adsPath.IndexOf("Version");
                                        adsPath = adsPath.Substring(pos1 + "Version=".Length, adsPath.Length - pos1 - "Version=".Length);
                                        pos2 = adsPath.IndexOf(",");
                                        adsPath = adsPath.Substring(0, pos2);
                                        LWErrorHandler.LogErrorToDB(
                                                "Error while authenticating user in ESignature!", Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.DATABASE.ToString(), Application.ProductName,
                                                Assembly.GetExecutingAssembly().FullName, adsPath, this.ToString(), "PerformManualTransition");
                                        return false;
                                    }
                                }
                                return SetAndManageTransientState(strEndState_DS);
                            }
                            else
                            {
                                // A privilege failure is logged, and the loop goes on to later
                                // rows that may carry the same code.
                                LWErrorHandler.LogErrorToDB(
                                                strManualPrivs + " privilege not available to user!", Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString(), Application.ProductName,
                                                Assembly.GetExecutingAssembly().FullName, adsPath, this.ToString(), "PerformManualTransition");
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception err)
            {
                // Logged through the overload that takes the exception object itself.
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString());
                return false;
            }
        }

        //*********************************************************************************
        //Function returns a matching record of the LWObject.
        private DataTable GetFileObject()
        {
            // Fetches the object's full record by its key pairs so callers can read ObjectType,
            // ObjectFileSpec and ModDate.
            DataSet objDS = new DataSet();
            DataTable objDT = new DataTable();
            string strQuery = "";
            List<string> KeyValues = new List<string>();
            try
            {
                strQuery = "Select * from " + LWOBJECT_TABLE + " Where 1=1 ";
                IDictionaryEnumerator UniqueKeyValuePairEnumerator = UniqueKeyValuePair.GetEnumerator();
                while (UniqueKeyValuePairEnumerator.MoveNext())
                {
                    strQuery = strQuery + " AND " + UniqueKeyValuePairEnumerator.Key.ToString() + " = ?";
                    KeyValues.Add(UniqueKeyValuePairEnumerator.Value.ToString());
                }
                Conn.Open();
                OleDbDataAdapter daDataAdapter = new OleDbDataAdapter(strQuery, Conn);
                AddParameters(daDataAdapter.SelectCommand.Parameters, KeyValues.ToArray());
                daDataAdapter.Fill(objDS);
                // Returns the first result table, which is empty when no record matches.
                objDT = objDS.Tables[0];
                return objDT;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(
                    err.Message.ToString(), Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, this.ToString(), "GetFileObject", strConnectionString);
                // On error returns an empty DataTable, so a caller's Rows[0] throws and that
                // caller returns false.
                return objDT;
            }
            finally
            {
                Conn.Close();
            }
        }
    }
}
