/*
 * Runs a database-backed workflow for one platform object. It reads the object's stored state from
 * the object's own table, looks up the allowed transitions in StateTransitions for the object's
 * type, and moves the object when a transition's rule expression passes, the user holds the
 * required privilege and any required e-signature is given. Rule expressions are split into
 * tokens, and each rule name is resolved through LWRules. The resulting 1/0 tokens are combined by
 * a stack evaluator. Every transition goes through SetAndManageTransientState, which writes the
 * state, audits persisted-state changes and chains further transitions for transient or NULL
 * states.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.IO;
using System.Reflection;


namespace LWPlatform
{
    /// <summary>
    /// Holds the workflow position of a single LWObjects instance. The constructor captures the
    /// table, type and key pairs once and every query reuses them, so an instance stays tied to the
    /// row those keys named when it was built.
    /// </summary>
    public class LWState
    {
        /// <summary>
        /// Last state read or written for the object, possibly a transient one. Starts as the
        /// literal "NULL", which is also what GetCurrentState returns when no state is stored.
        /// </summary>
        string CurrentState = "NULL";
        /// <summary>
        /// Last state reached whose type is not TRANSIENT. The constructor writes this field
        /// directly, so the initial load makes no audit entry; later changes go through
        /// pPersistedState.
        /// </summary>
        string PersistedState = "NULL";
        private Database db;
        /// <summary>
        /// Object type as text; every StateMaster, StateTransitions and action-code query filters
        /// on it.
        /// </summary>
        string LWOBJECT_TYPE = "";
        /// <summary>
        /// Name of the table holding the object's row and its Current_State column; it is inserted
        /// into the SQL text as the table name.
        /// </summary>
        string LWOBJECT_TABLE = "";
        /// <summary>
        /// Non-blank key values joined with single spaces; used as the object id in audit entries.
        /// </summary>
        string LWOBJECTID = "";
        /// <summary>
        /// E-signature comment from the last confirmed dialog, or the shared apply-to-all comment.
        /// When it is non-blank, the pPersistedState setter writes an e-signed audit entry. Nothing
        /// in this class resets it, so it stays in effect for later persisted-state changes made
        /// through this instance.
        /// </summary>
        string ESignComments = "";
        /// <summary>
        /// Column name to value pairs that identify the object row; the constructor replaces this
        /// with the object's own table. Hashtable enumeration order is not defined, so the id
        /// string and the first key named in e-sign text follow whatever order it yields.
        /// </summary>
        Hashtable UniqueKeyValuePair = new Hashtable();
        /// <summary>
        /// WIN or WEB; see ApplicationType.
        /// </summary>
        private string m_strApplicationType = "WIN";
        /// <summary>
        /// Caption for message boxes; the constructor replaces it with a localized title built from
        /// two text keys.
        /// </summary>
        string MSG_TITLE = "PRILETOR - State Management";
        //added for audit trail of pPersisted state
        private LWAuditFactory oAuditFactory = new LWAuditFactory();

        /// <summary>
        /// The object whose state is managed; ValidateRule passes it to LWRules so that rules can
        /// read its data.
        /// </summary>
        public LWObjects LWObject;
        /// <summary>
        /// Rule engine that ValidateRule queries for each rule-name token.
        /// </summary>
        public LWRules LWRules = new LWRules();
        /// <summary>
        /// Result of the last ValidateRule evaluation that completed; it stays unchanged when
        /// ValidateRule returns early or fails.
        /// </summary>
        internal bool FinalResult;
        
        /// <summary>
        /// In-memory current state only; setting it writes nothing to the database, which is
        /// SetState's job.
        /// </summary>
        public string pCurrentState
        {
            get { return CurrentState; }
            set { CurrentState = value; }
        }

        /// <summary>
        /// Setting this builds an audit entry holding the old and new values before the field is
        /// stored, so the old value must still be in the field while the entry is built.
        /// </summary>
        public string pPersistedState
        {
            get { return PersistedState; }
            set 
            {
                //audit trail
                Hashtable htInputs = new Hashtable();

                htInputs.Add("pPersistedState", value);
                List<AuditProperty> propList = new List<AuditProperty>();
                AuditProperty myPropPersistedState = new AuditProperty();
                myPropPersistedState.PropertyName = "pPersistedState";
                myPropPersistedState.DataType = LWAuditFactory.PropertyDataTypeEnum.STRING;
                // Read through the getter before the field changes, so this is the previous
                // persisted state.
                myPropPersistedState.OriginalValue = pPersistedState.ToString();
                myPropPersistedState.NewValue = value.ToString();
               
                // Object id and type are set on the property only for e-signed changes; for plain
                // changes the id is passed to the audit call as an argument instead.
                if (ESignComments.Trim().Length != 0)
                {
                    myPropPersistedState.ObjectId = LWOBJECTID;
                    myPropPersistedState.ObjectType = this.LWObject.getType;
                }

                propList.Add(myPropPersistedState);

                // The e-signed entry carries the comment prefixed with "ESign:"; the other call
                // passes no comment text.
                if (ESignComments.Trim().Length != 0)
                    oAuditFactory.Add(propList, false, this.LWObject.getType, false, "ESign:" + ESignComments, LWOBJECTID, LogonInfo.UserInitials);
                else
                    oAuditFactory.Add(propList, false, this.LWObject.getType, false, LWOBJECTID, LogonInfo.UserInitials);
                // Stored only after the audit call returns, so if auditing throws, the persisted
                // state is left unchanged.
                PersistedState = value; 
            }
        }

        /// <summary>
        /// Application Type indicates whether Manual State Transisitons will wait for user to press a button or it will be done automatically.
        /// </summary>
        public string ApplicationType
        {
            // Only PerformManualTransitionByEndState reads this, comparing it without regard to
            // case. WIN shows the e-sign dialog; WEB skips the dialog and only queues the
            // notification. The constructor sets WIN, and
            // PerformManualTransitionByActionCodeForWeb switches the instance to WEB.
            get
            {
                return m_strApplicationType;
            }
            set 
            {
                m_strApplicationType = value;
            }
        }

        /// <summary>
        /// Uses the signed-in session's database.
        /// </summary>
        public LWState(LWObjects LWObject)
            : this(LWObject, null)
        {
        }

        /// <summary>
        /// The object's state on the given database; without one, on the signed-in session's.
        /// </summary>
        public LWState(LWObjects LWObject, Database database)
        {
            // The steps run in this order because GetCurrentState needs db, the table name and the
            // key pairs to be set already. On any failure a message box shows the exception and it
            // is logged. The instance is still created, with only the fields set before the
            // failure.
            try
            {
                db = database ?? LogonInfo.CreateDatabase();
                this.LWObject = LWObject;
                LWOBJECT_TYPE = LWObject.getType.ToString();
                LWOBJECT_TABLE = LWObject.getTableName;

                UniqueKeyValuePair = LWObject.getUniqueKeyValuePair;

                // Builds the id from non-blank values only. For example, key values "S1", "" and
                // "2" give "S1 2", or "2 S1" depending on Hashtable order. The leading space from
                // the first append is trimmed below.
                IDictionaryEnumerator Myenumerator = UniqueKeyValuePair.GetEnumerator();
                while (Myenumerator.MoveNext())
                {
                    if (Myenumerator.Value.ToString().Trim().Length != 0)
                        LWOBJECTID = LWOBJECTID + " " + Myenumerator.Value.ToString();
                }
                LWOBJECTID = LWOBJECTID.Trim();
                // Both states start equal to the stored state; the persisted field is assigned
                // directly, so no audit entry is made.
                CurrentState = GetCurrentState();
                PersistedState = CurrentState;
                pCurrentState = CurrentState;
                ApplicationType = "WIN";
                // Replaces the default caption with localized text.
                MSG_TITLE = Localize.GetLocalText(0,"PRILETOR") + " - " + Localize.GetLocalText(0,"State Management");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        #region PROTECTED FUNCTIONS
        /// <summary>
        /// This internal function will Breaks string rule into array based on space
        /// </summary>
        /// <param name="Rule">Rule</param>
        /// <returns>Array</returns>
        protected internal string[] BreakRuleInArray(string Rule)
        {
            // Cuts at each single space and trims the remainder after each cut, so runs of spaces
            // between words collapse. "A  AND ( B )" yields A, AND, (, B, ). A parenthesis is a
            // separate token only when spaces surround it; "(A" stays one token and ValidateRule
            // treats it as a rule name.
            string strString = "";
            string strRule = "";
            int intIndex = -1;

            strString = Rule;
            ArrayList ar = new ArrayList();

            // On an exception, such as a null Rule, the tokens collected so far are returned; for
            // null this is an empty array.
            try
            {
                while (strString != "")
                {
                    intIndex = strString.IndexOf(" ");
                    if (intIndex >= 0)
                    {
                        strRule = strString.Substring(0, intIndex);
                        ar.Add(strRule.ToString());
                        // The cut keeps the space at the front of the remainder; Trim then removes
                        // it together with any further spaces.
                        strString = strString.Substring(intIndex, strString.Length - intIndex);
                        strString = strString.Trim();
                    }
                    else
                    {
                        ar.Add(strString.ToString());
                        strString = "";
                    }
                }
                string[] sArray;
                sArray = (string[])ar.ToArray(typeof(string));
                return sArray;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                string[] sArray;
                sArray = (string[])ar.ToArray(typeof(string));
                return sArray;
            }

        }

        /// <summary>
        /// This function will validate the passed Rule
        /// </summary>
        /// <param name="Rule">Rule</param>
        /// <returns>true, false</returns>
        public Boolean ValidateRule(string Rule, List<ExpandoObject> data = null)
        {
            int i;
            bool blnRuleResult = false;
            string strRuleResult = " ";
            string[] arrRule;
            ArrayList ruleTokens = new ArrayList();
            bool hasCustomRule = false;

            try
            {
                // An empty or single-space rule means the transition has no condition, so it
                // always passes.
                if (Rule == "" || Rule == " ")
                {
                    return true;
                }

                // Operators and parentheses are copied as written. Every other token is a rule
                // name and is upper-cased before lookup.
                arrRule = BreakRuleInArray(Rule);
                for (i = 0; i < arrRule.Length; i++)
                {
                    switch (arrRule[i].ToString().ToUpper())
                    {
                        case "(":
                            ruleTokens.Add(arrRule[i].ToString());
                            break;
                        case ")":
                            ruleTokens.Add(arrRule[i].ToString());
                            break;
                        case "AND":
                            ruleTokens.Add(arrRule[i].ToString());
                            break;
                        case "OR":
                            ruleTokens.Add(arrRule[i].ToString());
                            break;
                        default:
                            // For QAQCBATCH objects, each rule name is replaced by its criteria
                            // text and the whole expression is evaluated later in one CheckRule
                            // call with the caller's data. For other types, each rule is evaluated
                            // now and replaced by "1" or "0".
                            if (LWObject.getType.ToUpper().Equals("QAQCBATCH"))
                            {
                              hasCustomRule = true;
                              ruleTokens.Add(this.LWRules.GetRuleCriteria(arrRule[i].ToString().ToUpper(), LWObject));
                            }
                            else
                            {
                              blnRuleResult = this.LWRules.CheckRule(arrRule[i].ToString().ToUpper(), LWObject);
                              // For example, "RULE_A AND RULE_B" with RULE_A passing and RULE_B
                              // failing becomes the tokens 1, AND, 0, which EvaluateRuleArray
                              // reduces to "0".
                              strRuleResult = (blnRuleResult ? "1" : "0");
                              ruleTokens.Add(strRuleResult);
                            }
                            break;
                    }
                }

                if (hasCustomRule)
                {
                  // Joins the criteria fragments with the original operators and parentheses
                  // between them, so the grouping of the expression is kept.
                  string criteria = String.Join(" ", ruleTokens.ToArray());
                  FinalResult = this.LWRules.CheckRule(String.Empty, this.LWObject, criteria, data);
                }
                else
                {
                  strRuleResult = "";
                  // Only an exact "1" counts as passing.
                  strRuleResult = EvaluateRuleArray(ruleTokens);
                  FinalResult = (strRuleResult == "1" ? true : false);
                }

                return FinalResult;
            }
            catch (Exception ex)
            {
                // Any failure, including a malformed expression that breaks the stack evaluation,
                // makes the rule fail.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
        }

        #endregion

        #region INTERNAL FUNCTIONS

        /// <summary>
        /// This function will Update properties into LW_OBujects_tables
        /// </summary>
        /// <param name=""></param>
        /// <returns>true, false</returns>
        internal bool SetState(string  EndState)
        {
            // Writes EndState to the Current_State column of the object's row. Unlike
            // GetCurrentState, this uses every key pair, including blank values. It returns true
            // only when at least one row changed, so keys that match no row give false; if several
            // rows match, all of them are updated.
            string strSql = "";
            bool blnFlag = false;

            try
            {
                // WHERE 1=1 lets each key condition be appended the same way with AND.
                strSql = "UPDATE " + LWOBJECT_TABLE + " SET Current_State = '" + SqlQuote(EndState) + "' Where 1=1 ";
                IDictionaryEnumerator Myenumerator = UniqueKeyValuePair.GetEnumerator();
                while (Myenumerator.MoveNext())
                    strSql = strSql + " AND " + Myenumerator.Key.ToString() + " = '" + SqlQuote(Myenumerator.Value.ToString()) + "'";

                if (db.ExecuteNonQuery(System.Data.CommandType.Text, strSql) > 0)
                    blnFlag = true;
                else
                    blnFlag = false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                blnFlag = false;
            }
            return blnFlag;
        }


        /// <summary>
        /// This function will Returns State Type base on state name
        /// </summary>
        /// <param name="State">StateName</param>
        /// <returns>State Type</returns>
        internal string GetStateType(string State)
        {
            // Looks the state up in StateMaster for this object type and returns its StateType.
            // Returns an empty string when the state is not listed or the query fails, and
            // SetAndManageTransientState treats "" as an ordinary stable state.
            DataSet MyDS = new DataSet();
            string strSql = "";
            string strStateType = "";

            try
            {
                strSql = "Select StateType from StateMaster Where StateName = '" + SqlQuote(State) + "' AND ObjectType = '" + SqlQuote(LWOBJECT_TYPE) + "'";
                using (MyDS = db.ExecuteDataSet(System.Data.CommandType.Text, strSql))
                {
                    if (MyDS.Tables[0].Rows.Count > 0)
                        strStateType = MyDS.Tables[0].Rows[0]["StateType"].ToString();
                }

                return strStateType;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }

            return strStateType;
        }

        /// <summary>
        /// This function will Returns State Transistions Dataset base on Start State
        /// </summary>
        /// <param name="StartState">Start State</param>
        /// <returns>Dataset</returns>
        internal DataSet GetStateTransitions(string StartState)
        {
            // Returns every transition leaving StartState for this object type, highest
            // AutoPriority first. Callers take the first row that qualifies, so priority decides
            // between competing transitions. On failure the new DataSet has no tables, so a caller
            // indexing Tables[0] throws into its own catch.
            DataSet MyDS = new DataSet();
            string strSql = "";
            
            try
            {
                strSql = "Select * from StateTransitions Where ObjectType = '" + SqlQuote(LWOBJECT_TYPE) + "' AND StartState = '" + SqlQuote(StartState) + "' ORDER BY StateTransitions.AutoPriority DESC";
                MyDS = db.ExecuteDataSet(System.Data.CommandType.Text, strSql);
                return MyDS;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }

            return MyDS;
        }

        /// <summary>
        /// This function will Returns State Transistions Dataset based on Start and EndState
        /// </summary>
        /// <param name="StartState">Start State</param>
        /// <param name="EndState">EndState</param>
        /// <returns>Dataset</returns>
        internal DataSet GetStateTransitions(string StartState, string EndState)
        {
            // Same as the one-argument overload but limited to one target state; used by
            // PerformManualTransitionByEndState. Several rows can still come back, differing in
            // privilege, rules or notification settings.
            DataSet MyDS = new DataSet();
            string strSql = "";

            try
            {
                strSql = "Select * from StateTransitions Where ObjectType = '" + SqlQuote(LWOBJECT_TYPE) + "' AND StartState = '" + SqlQuote(StartState) + "' AND EndState = '" + SqlQuote(EndState) + "' ORDER BY StateTransitions.AutoPriority DESC";
                MyDS = db.ExecuteDataSet(System.Data.CommandType.Text, strSql);
                return MyDS;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
            return MyDS;
        }

        /// <summary>
        /// This function will Sets Current State with new end state
        /// </summary>
        /// <param name="strEndState">EndState</param>
        /// <returns>true/false</returns>
        internal bool SetAndManageTransientState(string strEndState, List<ExpandoObject> data = null)
        {
            // Writes the new state first; if that write changes no row, nothing in memory changes
            // and the result is false. A TRANSIENT state does not update pPersistedState, which
            // keeps the last stable state, and it triggers PerformAutomaticTransition at once. A
            // StateType of "NULL" triggers a manual transition to the same end state. Any other
            // type, including "" for an unlisted state, ends the chain with true.
            string strStateType = "";

            try
            {
                if (SetState(strEndState))
                {
                    // The type must be known before the persisted-state update, because transient
                    // states skip that update.
                    strStateType = GetStateType(strEndState);
                    if (strStateType != "TRANSIENT")
                        pPersistedState = strEndState;
                    pCurrentState = strEndState;
                    if (strStateType == "TRANSIENT")
                    {
                        // Chains recursively: each transient hop calls back into this method until
                        // a non-transient state is reached or no automatic rule passes. The
                        // chained result is returned, so a transient state with no passing
                        // outgoing transition gives false while the database already holds that
                        // state.
                        return PerformAutomaticTransition(data);
                    }
                    else if (strStateType == "NULL")
                    {
                        return PerformManualTransitionByEndState(strEndState, data);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
        }

        /// <summary>
        /// This function will Perform manual transition state as ESignature
        /// </summary>
        /// <param name="CurrentUser">Current User</param>
        /// <param name="strManualPrivs">Manual Privilege</param>
        /// <returns>true/false</returns>
        internal bool CheckManualPrivilege(string CurrentUser, string strManualPrivs)
        {
            // An empty privilege means the transition is unrestricted. Otherwise the user needs a
            // UResource row of type PRIV with exactly that value. CurrentUser goes into the SQL
            // without quotes, so callers pass the numeric user id as text. Errors count as no
            // privilege.
            DataSet MyDS = new DataSet();
            string strSql = "";
            try
            {
                if (strManualPrivs == "")
                    return true;
                strSql = "Select * From UResource Where UNUMBER = " + CurrentUser + " AND URTYPE = 'PRIV' AND URVALUE = '" + SqlQuote(strManualPrivs) + "'";
                using (MyDS = db.ExecuteDataSet(System.Data.CommandType.Text, strSql))
                {
                    if (MyDS.Tables[0].Rows.Count > 0)
                        return true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }

        }

        /// <summary>
        /// This function will validate current state
        /// </summary>
        /// <param name="strCurrentState">Current State</param>
        /// <returns>true/false</returns>
        internal bool CheckValidCurrentState(string strCurrentState)
        {
            // A state counts as valid for this object type when any transition starts or ends in
            // it. When a state is missing from StateTransitions, the transition methods reset the
            // object to "NULL".
            DataSet MyDS = new DataSet();
            string strSql = "";

            try
            {
                strSql = "Select * from StateTransitions Where ObjectType = '" + SqlQuote(LWOBJECT_TYPE) + "' AND (StartState = '" + SqlQuote(strCurrentState) + "' OR EndState = '" + SqlQuote(strCurrentState) + "')";
                using (MyDS = db.ExecuteDataSet(System.Data.CommandType.Text, strSql))
                {
                    if (MyDS.Tables[0].Rows.Count > 0)
                        return true;

                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }

        }

        /// <summary>
        /// This function will evaluate the rule which stored in array 
        /// </summary>
        /// <param name="al">array list</param>
        /// <returns> 1 = true, 0 = false</returns>
        internal string EvaluateRuleArray(ArrayList al)
        {
            // Evaluates tokens of "1"/"0" operands, AND, OR and parentheses with two stacks. AND
            // and OR have equal precedence and are applied left to right whenever another operator
            // arrives, so "1 OR 0 AND 0" gives (1 OR 0) AND 0 = "0", not "1". Parentheses group as
            // usual, so "( 1 OR 0 ) AND 1" gives "1". Operands are read with Convert.ToInt32 and
            // only 1 counts as true, so a non-integer token throws.
            int val, val2, result;
            string op = "";
            bool b, b2;

            Stack<string> operand_stack = new Stack<string>();
            Stack<string> operator_stack = new Stack<string>();

            for (int i = 0; i < al.Count; i++)
            {
                // Anything that is not an operator or a parenthesis, compared without regard to
                // case, is an operand.
                if (al[i].ToString().ToUpper() != "OR" && al[i].ToString().ToUpper() != "AND" && al[i].ToString().ToUpper() != "(" && al[i].ToString().ToUpper() != ")")
                    operand_stack.Push(al[i].ToString());
                else if (al[i].ToString() == "(")
                    operator_stack.Push(al[i].ToString());
                else if (al[i].ToString() == ")")
                {
                    // evaluate until pair match

                    while (operator_stack.Peek() != "(")
                    {
                        //evaluate only if its AND or OR and ignore NOT  

                        // if it's not a paranthesis then it could be 1 or 0 in a Not case.
                        val = Convert.ToInt32(operand_stack.Pop());
                        // Each reduction pops two operands and one operator and pushes one result,
                        // so a group of n operands needs n-1 operators.
                        val2 = Convert.ToInt32(operand_stack.Pop());
                        op = operator_stack.Pop();
                        b = (val == 1 ? true : false);
                        b2 = (val2 == 1 ? true : false);
                        switch (op.ToUpper())
                        {
                            case "AND":
                                if (b && b2)
                                    result = 1;
                                else
                                    result = 0;
                                operand_stack.Push(result.ToString());
                                break;
                            case "OR":
                                if (b || b2)
                                    result = 1;
                                else
                                    result = 0;
                                    operand_stack.Push(result.ToString());                                
                                break;

                            default:
                                break;
                        }

                    }
                    // The item removed here is the matching "(" now on top of the stack; enclosing
                    // groups then continue with the group's single result as an operand.
                    operator_stack.Pop(); // discard the closing paranthesis
                }
                else
                {
                    //peek operator stack
                    if (operator_stack.Count != 0)
                    {
                        // Before an operator is pushed, all pending operators back to the nearest
                        // "(" are applied; this gives left-to-right order with no precedence. In
                        // "1 OR 0 AND 0", the arriving AND first reduces 1 OR 0 to 1.
                        while (operator_stack.Count != 0 && operator_stack.Peek() != "(")
                        {
                            //evaluate only if its AND or OR and ignore NOT   
                            
                            // if it's not a paranthesis then it could be 1 or 0 in a Not case.
                            val = Convert.ToInt32(operand_stack.Pop());
                            val2 = Convert.ToInt32(operand_stack.Pop());
                            op = operator_stack.Pop();
                            b = (val == 1 ? true : false);
                            b2 = (val2 == 1 ? true : false);
                            switch (op.ToUpper())
                            {

                                case "AND":
                                    if (b && b2)
                                        result = 1;
                                    else
                                        result = 0;
                                    operand_stack.Push(result.ToString());  
                                    break;

                                case "OR":
                                    if (b || b2)
                                        result = 1;
                                    else
                                        result = 0;
                                    operand_stack.Push(result.ToString());  
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // The operator waits on the stack until the next operator, a ")" or the end of
                    // the tokens.
                    operator_stack.Push(al[i].ToString());

                }
            }

            //last two will be evaluated and will have only operators not paranthesis

            while (operator_stack.Count != 0)
            {
                //evaluate only if its AND or OR and ignore NOT   
                
                // if it's not a paranthesis then it could be 1 or 0 in a Not case.
                val = Convert.ToInt32(operand_stack.Pop());
                // For a well-formed expression at most one operator is still pending here, because
                // each new operator reduced the earlier ones first.
                val2 = Convert.ToInt32(operand_stack.Pop());
                op = operator_stack.Pop();
                b = (val == 1 ? true : false);
                b2 = (val2 == 1 ? true : false);
                switch (op.ToUpper())
                {

                    case "AND":
                        if (b && b2)
                            result = 1;
                        else
                            result = 0;
                        operand_stack.Push(result.ToString());
                        break;

                    case "OR":
                        if (b || b2)
                            result = 1;
                        else
                            result = 0;
                        operand_stack.Push(result.ToString());
                        break;

                    default:
                        break;
                }
            }

            // The single remaining operand is the answer. A one-token rule such as "1" is returned
            // untouched; an empty token list makes Peek throw.
            return operand_stack.Peek();

        }


        #endregion

        #region PUBLIC  FUNCTIONS
        /// <summary>
        /// This function will Returns Current State from Databse
        /// </summary>
        /// <param name="none"></param>
        /// <returns>String</returns>
        public string GetCurrentState()
        {
            // Reads Current_State of the object's row, filtering only on non-blank key values, so
            // a blank key is left out of the filter rather than matched against ''. If several
            // rows match, the first one returned is used. No row, an empty or DBNull column, and
            // any failure all give the literal "NULL".
            DataSet MyDS = new DataSet();
            string strSql = "";
            try
            {
                strSql = "Select Current_State from " + LWOBJECT_TABLE + " Where 1=1 ";
                IDictionaryEnumerator Myenumerator = UniqueKeyValuePair.GetEnumerator();
                while (Myenumerator.MoveNext())
                {
                    if (Myenumerator.Value.ToString().Trim().Length != 0)
                        strSql = strSql + " AND " + Myenumerator.Key.ToString() + " = '" + SqlQuote(Myenumerator.Value.ToString()) + "'";
                }

                using(MyDS = db.ExecuteDataSet(System.Data.CommandType.Text, strSql))
                {
                if(MyDS.Tables[0].Rows.Count > 0)
                {
                if (MyDS.Tables[0].Rows[0]["Current_State"].ToString() != "")
                    return MyDS.Tables[0].Rows[0]["Current_State"].ToString();
                }
                }

                return "NULL";
            }
            catch (Exception ex)
            {
                // Logged as MEDIUM/INFORM, whereas the other methods in this class log LOW/ERROR.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.INFORM.ToString());
                return "NULL";
            }
        }

        /// <summary>
        /// This function will perfrom normal transistions based on current object workflow.
        /// </summary>
        /// <param name="none"></param>
        /// <returns>true/false</returns>
        public bool PerformAutomaticTransition(List<ExpandoObject> data = null)
        {
            // Re-reads the stored state, then tries the automatic ("A") transitions leaving it in
            // descending AutoPriority and takes the first whose AutoRules pass; manual rows are
            // ignored. Returns the result of SetAndManageTransientState for that transition, or
            // false when no row qualifies or a step throws.
            string strObjectType = "";
            string strObjectFileSpec = "";
            string strFilePath = "";
            string strFileObjectType = "";
            DataTable dt = new DataTable();
            DataSet MyDS = new DataSet();
            string strEndState = "";
            string strFinalRule = "";
            string strID = "1";
            string strNotifyType = "";
            string strNotifyTarget = "";

            try
            {
                #region File Object Check
                // For file-backed objects, the file named in the row must exist under a folder
                // chosen by the row's ObjectType, and for one type also by FileObjectType, before
                // any transition happens. Only the first row is read; an empty result throws on
                // Rows[0] and the method returns false.
                if (LWObject.getIsFileObject)
                {
                    dt = GetFileObject();
                    strObjectType = dt.Rows[0]["ObjectType"].ToString();
                    strObjectFileSpec = dt.Rows[0]["ObjectFileSpec"].ToString();
                    strFileObjectType = dt.Rows[0]["FileObjectType"].ToString();
                    // Types not listed keep an empty folder, so the file is looked for at "\" plus
                    // the file spec.
                    switch (strObjectType.ToUpper().Trim())
                    {
                        case "CRYSTAL":
                            if (strFileObjectType == "REPORTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL";
                            else if (strFileObjectType == "WEBEXPREPORTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\WEBEXP_REP";
                            else if (strFileObjectType == "WEBSAMPLERECEIPTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\WEBSAMPLE_RECEIPT";
                            break;
                        case "CRYSTAL_RECEIPTS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_RECEIPTS";
                            break;
                        case "CRYSTAL_ROUTESHEETS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_ROUTESHEETS";
                            break;
                        case "CRYSTAL_WORKSHEETS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_WORKSHEETS";
                            break;
                        case "WORD":
                            strFilePath = LogonInfo.DataPath + "\\mswrport";
                            break;
                        case "ACCESS":
                            strFilePath = LogonInfo.DataPath + "\\AccRep\\AccCef";
                            break;
                        case "EXPORT":
                            strFilePath = LogonInfo.DataPath + "\\export";
                            break;
                        case "INTERFACE":
                            strFilePath = LogonInfo.DataPath + "\\NGIIInterface";
                            break;
                        case "LABEL":
                            strFilePath = LogonInfo.DataPath + "\\labels";
                            break;
                    }
                    // ModDate must parse as a date; a value that does not parse throws, and the
                    // method returns false.
                    DateTime dtVerDate = DateTime.Parse(dt.Rows[0]["ModDate"].ToString());
                    // NGIICONFIG and QAQC objects skip the existence check.
                    if ((strObjectType.ToUpper().Trim() != "NGIICONFIG" && strObjectType.ToUpper().Trim() != "QAQC") && DoesExist(strObjectFileSpec, strFilePath) == false)
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Selected file does not exist"), MSG_TITLE);
                        return false;
                    }
                }
                #endregion
                // Re-read so that transitions start from the stored state rather than the value
                // cached in this instance.
                CurrentState = GetCurrentState();
                if (CurrentState == "")
                {
                    return SetAndManageTransientState("NULL", data);
                }
                else
                {
                    // A state unknown to StateTransitions sends the object back to "NULL" through
                    // the normal state write, which may chain further depending on the StateType
                    // of NULL.
                    if (!CheckValidCurrentState(CurrentState))
                        return SetAndManageTransientState("NULL", data);
                }
                
                MyDS = GetStateTransitions(CurrentState);

                foreach (DataRow dr in MyDS.Tables[0].Rows)
                {
                    // Only automatic rows are tried; because of the ordering from
                    // GetStateTransitions, the highest-priority passing row wins.
                    if (dr["TransMode"].ToString() == "A")
                    {
                        strFinalRule = "";
                        strEndState = dr["EndState"].ToString();
                        string strStartState = dr["StartState"].ToString();
                        strNotifyType = dr["NotifyType"].ToString();
                        strNotifyTarget = dr["NotifyTarget"].ToString();
                        strFinalRule = dr["AutoRules"].ToString();
                        if (ValidateRule(strFinalRule, data))
                        {
                            // The notification is queued before the state write, so it is sent
                            // even if SetState then changes no row.
                            if (strNotifyType != "")
                            {
                                strID = LogonInfo.UserID.ToString();
                                MessageQueue.CreateNewMessage(strNotifyType, "", strNotifyTarget, "", "", "", "", strID);
                            }
                            // Returns on the first passing row; later rows are not tried, even if
                            // this transition's write fails.
                            return SetAndManageTransientState(strEndState, data);
                        }
                    }
                }
                return false;                
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
        }
        /// <summary>
        /// This function will perfrom Manual transistions based on current object workflow.
        /// </summary>
        /// <param name="strEndState">EndState</param>
        /// <returns>true/false</returns>
        // Normally this method is called when the object has some action taken place like Login, RunSample and ReAnalysis etc., 
        public bool PerformManualTransitionByEndState(string strEndState, List<ExpandoObject> data = null)
        {
            // Moves the object from its stored state to strEndState through a StateTransitions row
            // of either mode. Rows are tried in AutoPriority order, and a row is used when the
            // user holds its ManualPrivs and its AutoRules pass; rows failing either check are
            // skipped without logging. The chosen row may require an e-signature, which is handled
            // according to ApplicationType.
            DataTable dt = new DataTable();
            string strObjectType = "";
            string strObjectFileSpec = "";
            string strFilePath = "";
            string strESignComments = "";
            string strFileObjectType = "";
            DataSet MyDS = new DataSet();
            string strNewEndState = "";
            string strStartState = "";
            string strESignOption = "";
            int intNoOfBackSlash = 0;
            int intLengthOfSlash = 0;
            string strCdorsaFenssembly = "";
            string strID = "";
            string strManualPrivs = "";
            string strNotifyType = "";
            string strNotifyTarget = "";
            string strFinalRule = string.Empty;

            try
            {
                CurrentState = GetCurrentState();

                #region File Object Check

                // Same file check as PerformAutomaticTransition, with an extra folder mapping for
                // CHEM_INVENTORY_LABEL.
                if (LWObject.getIsFileObject)
                {
                    dt = GetFileObject();
                    strObjectType = dt.Rows[0]["ObjectType"].ToString();
                    strObjectFileSpec = dt.Rows[0]["ObjectFileSpec"].ToString();
                    strFileObjectType = dt.Rows[0]["FileObjectType"].ToString();
                    switch (strObjectType.ToUpper().Trim())
                    {
                        case "CRYSTAL":
                            if (strFileObjectType == "REPORTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL";
                            else if (strFileObjectType == "WEBEXPREPORTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\WEBEXP_REP";
                            else if (strFileObjectType == "WEBSAMPLERECEIPTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\WEBSAMPLE_RECEIPT";
                            break;
                        case "CRYSTAL_RECEIPTS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_RECEIPTS";
                            break;
                        case "CRYSTAL_ROUTESHEETS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_ROUTESHEETS";
                            break;
                        case "CRYSTAL_WORKSHEETS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_WORKSHEETS";
                            break;
                        case "WORD":
                            strFilePath = LogonInfo.DataPath + "\\mswrport";
                            break;
                        case "ACCESS":
                            strFilePath = LogonInfo.DataPath + "\\AccRep\\AccCef";
                            break;
                        case "EXPORT":
                            strFilePath = LogonInfo.DataPath + "\\export";
                            break;
                        case "INTERFACE":
                            strFilePath = LogonInfo.DataPath + "\\NGIIInterface";
                            break;
                        case "LABEL":
                            strFilePath = LogonInfo.DataPath + "\\labels";
                            break;
                        case "CHEM_INVENTORY_LABEL":
                            strFilePath = LogonInfo.DataPath + "\\labels\\CHEM_INVENTORY";
                            break;
                    }
                    DateTime dtVerDate = DateTime.Parse(dt.Rows[0]["ModDate"].ToString());
                    if ((strObjectType.ToUpper().Trim() != "NGIICONFIG" && strObjectType.ToUpper().Trim() != "QAQC") && DoesExist(strObjectFileSpec, strFilePath) == false)
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Selected file does not exist!"), MSG_TITLE);
                        return false;
                    }
                }
                
                #endregion
                
                // An invalid stored state resets the object to "NULL"; that chained call receives
                // no rule data.
                if (!CheckValidCurrentState(CurrentState))
                    return SetAndManageTransientState("NULL", null);
                
                // Only rows that go straight from the current state to strEndState are read; no
                // path through intermediate states is searched.
                MyDS = GetStateTransitions(CurrentState, strEndState);
                                
                foreach(DataRow dr in MyDS.Tables[0].Rows)
                {
                    strNewEndState = dr["EndState"].ToString();
                    strStartState = dr["StartState"].ToString();
                    strESignOption = dr["ManualESignDialog"].ToString();
                    strNotifyType = dr["NotifyType"].ToString();
                    strNotifyTarget = dr["NotifyTarget"].ToString();
                    strManualPrivs = dr["ManualPrivs"].ToString();
                    strID = LogonInfo.UserID.ToString();
                    if (CheckManualPrivilege(strID, strManualPrivs))
                    {
                        strFinalRule = string.Empty;
                        strFinalRule = dr["AutoRules"].ToString();
                        if (ValidateRule(strFinalRule, data))
                        {
                            // Without an e-signature the notification is queued now; with one, it
                            // is queued only after the signature step below.
                            if (strNotifyType != "" && strESignOption == "")
                            {
                                strID = LogonInfo.UserID.ToString();
                                MessageQueue.CreateNewMessage(strNotifyType, "", strNotifyTarget, "", "", "", "", strID);
                            }

                            if (strESignOption != "")
                            { 
                                // DEFAULT WITH AUTHENTICATION is mapped to AUTHENTICATION before
                                // the dialog sees it; other options pass through unchanged.
                                if (strESignOption == "DEFAULT WITH AUTHENTICATION")
                                    strESignOption = "AUTHENTICATION";

                                Hashtable htKeyValue = LWObject.getUniqueKeyValuePair;
                                IDictionaryEnumerator Myenumerator = htKeyValue.GetEnumerator();
                                string strKeyValue = string.Empty;
                                if (Myenumerator.MoveNext())
                                    strKeyValue = Myenumerator.Value.ToString();
                                // Only the first key value in Hashtable order is named, giving
                                // text such as "State transition of SAMPLE 'S1' from LOGGED state
                                // to DONE state."
                                strESignComments = strESignComments + "State transition of " + LWObject.getType + " '" + strKeyValue + "' from " + strStartState + " state to " + strNewEndState + " state.";

                                //During bulk login, don't need to show the ESignDialog, for every EC/Workcell
                                if (m_strApplicationType.ToUpper() == "WIN")
                                {
                                    // LWStates.isESignApplyToAll is shared across instances. Once
                                    // a user confirms a dialog with apply-to-all, later
                                    // transitions skip the dialog and reuse
                                    // LWStates.ESignComments. Nothing in this class resets the
                                    // flag.
                                    if (LWStates.isESignApplyToAll == false)
                                    {
                                        ESignDialog objESignDialog = new ESignDialog(strESignOption, strESignComments);
                                        if (objESignDialog.ShowDialog() == DialogResult.OK)
                                        {
                                            LWStates.isESignApplyToAll = objESignDialog.ESignApplyToAll;
                                            // Stored on the instance before
                                            // SetAndManageTransientState, so the pPersistedState
                                            // audit entry carries this comment; also stored in
                                            // LWStates for later apply-to-all transitions.
                                            ESignComments = objESignDialog.ESignComments.ToString();
                                            LWStates.ESignComments = objESignDialog.ESignComments.ToString();
                                            if (strNotifyType != "")
                                            {
                                                MessageQueue.CreateNewMessage(strNotifyType, "", strNotifyTarget, "", "", "", "", strID);
                                            }
                                            // Returns here directly; the shared return after this
                                            // block is reached only by the apply-to-all, WEB and
                                            // other application-type paths.
                                            return SetAndManageTransientState(strNewEndState, null);
                                        }
                                        else
                                        {
                                            //To get the component from where this function is called to log it in the ErrorLog - Start
                                            strCdorsaFenssembly = Assembly.GetExecutingAssembly().FullName;
                                            // Runs when the dialog closes without OK. Takes the
                                            // version from the assembly FullName, which has the
                                            // form "Name, Version=a.b.c.d, Culture=...,
                                            // PublicKeyToken=...": the text after "Version=" up to
                                            // the next comma, here "a.b.c.d", is logged with the
                                            // warning.
                                            intNoOfBackSlash = strCdorsaFenssembly.IndexOf("Version");
                                            strCdorsaFenssembly = strCdorsaFenssembly.Substring(intNoOfBackSlash + "Version=".Length, strCdorsaFenssembly.Length - intNoOfBackSlash - "Version=".Length);
                                            intLengthOfSlash = strCdorsaFenssembly.IndexOf(",");
                                            strCdorsaFenssembly = strCdorsaFenssembly.Substring(0, intLengthOfSlash);

                                            LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature!", Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.WARNING.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, strCdorsaFenssembly, this.ToString(), "PerformManualTransition");
                                            //To get the component from where this function is called to log it in the ErrorLog - End
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        // Apply-to-all path: no dialog is shown, and the shared
                                        // comment is reused for the audit entry.
                                        ESignComments = LWStates.ESignComments;
                                        if (strNotifyType != "")
                                        {
                                            MessageQueue.CreateNewMessage(strNotifyType, "", strNotifyTarget, "", "", "", "", strID);
                                        }
                                    }
                                }
                                else if (m_strApplicationType.ToUpper() == "WEB")
                                {
                                    // WEB mode skips the dialog and leaves ESignComments as it
                                    // was. Any ApplicationType other than WIN or WEB queues no
                                    // notification for e-signed rows and still transitions.
                                    if (strNotifyType != "")
                                    {
                                        MessageQueue.CreateNewMessage(strNotifyType, "", strNotifyTarget, "", "", "", "", strID);
                                    }
                                }
                            }
                            // Reached by rows without an e-signature and by the apply-to-all, WEB
                            // and other paths; no rule data is passed on.
                            return SetAndManageTransientState(strNewEndState, null);
                        }
                    }                    
                }
                // No row from the current state to strEndState passed both the privilege check and
                // the rules.
                return false;              
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
        }
        /// <summary>
        /// This function will perfrom Manual transistions based on Action Code
        /// Action Code is more generic which can be used for any object
        /// </summary>
        /// <param name="ActionCode">Action Code</param>
        /// <returns>true/false</returns>
        public bool PerformManualTransitionByActionCode(string ActionCode, List<ExpandoObject> data = null)
        {
            // Like PerformManualTransitionByEndState, but the transition is chosen by action code
            // instead of target state. The code must exist, be linked to the object type, and
            // match, ignoring case, the ActionCode of a transition leaving the stored state. The
            // e-signature dialog is shown whatever ApplicationType is, and the rule data is passed
            // on to the chained transition.
            DataTable dt = new DataTable();
            string strObjectType = "";
            string strObjectFileSpec = "";
            string strFilePath = "";
            string strESignComments = "";
            string strFileObjectType = "";
            DataSet MyDS = new DataSet();
            string strEndState = "";
            string strStartState = "";
            string strESignOption = "";
            string strCdorsaFenssembly = "";
            int intNoOfBackSlash = 0;
            int intLengthOfSlash = 0;
            string strID = "";
            string strManualPrivs = "";
            string strNotifyType = "";
            string strNotifyTarget = "";
            string current_ActionCode;
            bool isActionCodeValid = false;
            string strFinalRule = "";
            try
            {
                CurrentState = GetCurrentState();
                #region File Object Check

                if (LWObject.getIsFileObject)
                {
                    dt = GetFileObject();
                    strObjectType = dt.Rows[0]["ObjectType"].ToString();
                    strObjectFileSpec = dt.Rows[0]["ObjectFileSpec"].ToString();
                    strFileObjectType = dt.Rows[0]["FileObjectType"].ToString();
                    switch (strObjectType.ToUpper().Trim())
                    {
                        case "CRYSTAL":
                            if (strFileObjectType == "REPORTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL";
                            else if (strFileObjectType == "WEBEXPREPORTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\WEBEXP_REP";
                            else if (strFileObjectType == "WEBSAMPLERECEIPTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\WEBSAMPLE_RECEIPT";
                            break;
                        case "CRYSTAL_RECEIPTS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_RECEIPTS";
                            break;
                        case "CRYSTAL_ROUTESHEETS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_ROUTESHEETS";
                            break;
                        case "CRYSTAL_WORKSHEETS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_WORKSHEETS";
                            break;
                        case "WORD":
                            strFilePath = LogonInfo.DataPath + "\\mswrport";
                            break;
                        case "ACCESS":
                            strFilePath = LogonInfo.DataPath + "\\AccRep\\AccCef";
                            break;
                        case "EXPORT":
                            strFilePath = LogonInfo.DataPath + "\\export";
                            break;
                        case "INTERFACE":
                            strFilePath = LogonInfo.DataPath + "\\NGIIInterface";
                            break;
                        case "LABEL":
                            strFilePath = LogonInfo.DataPath + "\\labels";
                            break;
                        case "CHEM_INVENTORY_LABEL":
                            strFilePath = LogonInfo.DataPath + "\\labels\\CHEM_INVENTORY";
                            break;
                    }
                    DateTime dtVerDate = DateTime.Parse(dt.Rows[0]["ModDate"].ToString());
                    if ((strObjectType.ToUpper().Trim() != "NGIICONFIG" && strObjectType.ToUpper().Trim() != "QAQC") && DoesExist(strObjectFileSpec, strFilePath) == false)
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Selected file does not exist!"), MSG_TITLE);
                        return false;
                    }
                }

                #endregion

                // These two checks run before any transition is read, so an unknown or unlinked
                // code is logged and fails without touching the state.
                CommonDataAccessClass oCommonDataAccessClass = new CommonDataAccessClass();
                if (!oCommonDataAccessClass.IsActionCodeExist(ActionCode))
                {
                    LWErrorHandler.LogErrorToDB("The passed action code " + ActionCode + " is not defined", Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.WARNING.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, strCdorsaFenssembly, this.ToString(), "PerformManualTransition");
                    return false;
                }

                if (!oCommonDataAccessClass.IsActionCodeAssociatedWithObject(ActionCode, LWOBJECT_TYPE))
                {
                    LWErrorHandler.LogErrorToDB("The passed action code " + ActionCode + " is not associated with passed object " + LWOBJECT_TYPE, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.WARNING.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, strCdorsaFenssembly, this.ToString(), "PerformManualTransition");
                    return false;
                }
                
                MyDS = GetStateTransitions(CurrentState);
                
                foreach (DataRow dr in MyDS.Tables[0].Rows)
                {
                    current_ActionCode = dr["ActionCode"].ToString();
                    // Rows without an action code never match. isActionCodeValid records that at
                    // least one row matched, which decides the final log message.
                    if (current_ActionCode != "" && String.Compare(current_ActionCode, ActionCode, true) == 0)
                    {
                        isActionCodeValid = true;
                        strManualPrivs = dr["ManualPrivs"].ToString();
                        strID = LogonInfo.UserID.ToString();
                        // A missing privilege is logged below, and the next matching row is tried.
                        if (CheckManualPrivilege(strID, strManualPrivs))
                        {
                            strFinalRule = "";
                            strEndState = dr["EndState"].ToString();
                            strStartState = dr["StartState"].ToString();
                            strESignOption = dr["ManualESignDialog"].ToString();
                            strNotifyType = dr["NotifyType"].ToString();
                            strNotifyTarget = dr["NotifyTarget"].ToString();

                            strFinalRule = dr["AutoRules"].ToString();
                            // A failing rule moves on to the next matching row without logging.
                            if (!ValidateRule(strFinalRule, data)) 
                                continue;
                            if (strNotifyType != "" && strESignOption == "")
                            {
                                strID = LogonInfo.UserID.ToString();
                                MessageQueue.CreateNewMessage(strNotifyType, "", strNotifyTarget, "", "", "", "", strID);
                            }

                            if (strESignOption != "")
                            {
                                if (strESignOption == "DEFAULT WITH AUTHENTICATION")
                                    strESignOption = "AUTHENTICATION";

                                Hashtable htKeyValue = LWObject.getUniqueKeyValuePair;
                                IDictionaryEnumerator Myenumerator = htKeyValue.GetEnumerator();
                                string strKeyValue = string.Empty;
                                if (Myenumerator.MoveNext())
                                    strKeyValue = Myenumerator.Value.ToString();
                                strESignComments = strESignComments + "State transition of " + LWObject.getType + " '" + strKeyValue + "' from " + strStartState + " state to " + strEndState + " state.";

                            // When the user confirms, control falls through to the state write
                            // below; closing the dialog without OK logs a warning and returns
                            // false.
                            if (LWStates.isESignApplyToAll == false)
                            {
                                ESignDialog objESignDialog = new ESignDialog(strESignOption, strESignComments);
                                if (objESignDialog.ShowDialog() == DialogResult.OK)
                                {
                                    LWStates.isESignApplyToAll = objESignDialog.ESignApplyToAll;
                                    ESignComments = objESignDialog.ESignComments.ToString();
                                    LWStates.ESignComments = objESignDialog.ESignComments.ToString();
                                    if (strNotifyType != "")
                                    {
                                        MessageQueue.CreateNewMessage(strNotifyType, "", strNotifyTarget, "", "", "", "", strID);
                                    }
                                }
                                else
                                {
                                    //To get the component from where this function is called to log it in the ErrorLog - Start
                                    strCdorsaFenssembly = Assembly.GetExecutingAssembly().FullName;
                                    // Same version extraction as in
                                    // PerformManualTransitionByEndState.
                                    intNoOfBackSlash = strCdorsaFenssembly.IndexOf("Version");
                                    strCdorsaFenssembly = strCdorsaFenssembly.Substring(intNoOfBackSlash + "Version=".Length, strCdorsaFenssembly.Length - intNoOfBackSlash - "Version=".Length);
                                    intLengthOfSlash = strCdorsaFenssembly.IndexOf(",");
                                    strCdorsaFenssembly = strCdorsaFenssembly.Substring(0, intLengthOfSlash);

                                    LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature!", Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.WARNING.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, strCdorsaFenssembly, this.ToString(), "PerformManualTransition");
                                    //To get the component from where this function is called to log it in the ErrorLog - End
                                    return false;
                                }
                            }
                            else
                            {
                                    ESignComments = LWStates.ESignComments;
                                    if (strNotifyType != "")
                                    {
                                        MessageQueue.CreateNewMessage(strNotifyType, "", strNotifyTarget, "", "", "", "", strID);
                                    }
                                }
                            }
                            // The first matching row that passes the privilege check and rules
                            // decides the transition.
                            return SetAndManageTransientState(strEndState, data);

                        }
                        else
                        {
                            LWErrorHandler.LogErrorToDB(strManualPrivs + " privilege not available to user!", Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.WARNING.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, strCdorsaFenssembly, this.ToString(), "PerformManualTransition");
                        }
                    }
                }
                // Logged only when no row carried the code. Rows that matched but failed the
                // privilege check were logged above; rows that failed rules are not reported.
                if (isActionCodeValid == false)
                {
                    LWErrorHandler.LogErrorToDB("The passed action code " + ActionCode + " is not valid for the current state of the passed object " + LWOBJECT_TYPE, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.WARNING.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, strCdorsaFenssembly, this.ToString(), "PerformManualTransition");
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
        }


        /// <summary>
        /// This function is same as PerformManualTransitionByActionCode except ESIGNATURE part.
        /// While using this function, it won't popup ESignature dialog
        /// </summary>
        /// <param name="ActionCode">Action Code</param>
        /// <returns>true/false</returns>
        public bool PerformManualTransitionByActionCodeForWeb(string ActionCode)
        {
            // Web variant of the action-code transition. It switches this instance to WEB, shows
            // no e-signature dialog, does not evaluate AutoRules and does not check the code
            // against ACTIONCODES. It takes the first row leaving the stored state whose action
            // code matches and whose privilege the user holds.
            DataTable dt = new DataTable();
            string strObjectType = "";
            string strObjectFileSpec = "";
            string strFilePath = "";
            string strFileObjectType = "";
            DataSet MyDS = new DataSet();
            string strEndState = "";
            string strESignOption = "";
            string strHostName = "";
            string strUserID = "";
            string strManualPrivs = "";            
            string strNotifyType = "";
            string strNotifyTarget = "";

            //Added to check for valid action code
            string current_ActionCode;
            // Set before the try, so it stays set even if the call fails; later
            // PerformManualTransitionByEndState calls on this instance then skip the dialog.
            ApplicationType = "WEB";

            
            try
            {
                CurrentState = GetCurrentState();
                #region File Object Check

                if (LWObject.getIsFileObject)
                {
                    dt = GetFileObject();
                    strObjectType = dt.Rows[0]["ObjectType"].ToString();
                    strObjectFileSpec = dt.Rows[0]["ObjectFileSpec"].ToString();
                    strFileObjectType = dt.Rows[0]["FileObjectType"].ToString();
                    switch (strObjectType.ToUpper().Trim())
                    {

                        case "CRYSTAL":
                            if (strFileObjectType == "REPORTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL";
                            else if (strFileObjectType == "WEBEXPREPORTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\WEBEXP_REP";
                            else if (strFileObjectType == "WEBSAMPLERECEIPTTEMPLATE")
                                strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\WEBSAMPLE_RECEIPT";
                            break;
                        case "CRYSTAL_RECEIPTS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_RECEIPTS";
                            break;
                        case "CRYSTAL_ROUTESHEETS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_ROUTESHEETS";
                            break;
                        case "CRYSTAL_WORKSHEETS":
                            strFilePath = LogonInfo.DataPath + "\\CRYSTAL\\LOGIN\\SAMPLE_WORKSHEETS";
                            break;
                        case "WORD":
                            strFilePath = LogonInfo.DataPath + "\\mswrport";
                            break;
                        case "ACCESS":
                            strFilePath = LogonInfo.DataPath + "\\AccRep\\AccCef";
                            break;
                        case "EXPORT":
                            strFilePath = LogonInfo.DataPath + "\\export";
                            break;
                        case "INTERFACE":
                            strFilePath = LogonInfo.DataPath + "\\NGIIInterface";
                            break;
                        case "LABEL":
                            strFilePath = LogonInfo.DataPath + "\\labels";
                            break;
                        case "CHEM_INVENTORY_LABEL":
                            strFilePath = LogonInfo.DataPath + "\\labels\\CHEM_INVENTORY";
                            break;
                    }

                    DateTime dtVerDate = DateTime.Parse(dt.Rows[0]["ModDate"].ToString());
                    if ((strObjectType.ToUpper().Trim() != "NGIICONFIG" && strObjectType.ToUpper().Trim() != "QAQC") && DoesExist(strObjectFileSpec, strFilePath) == false)
                    {
                        MessageBox.Show("Selected file does not exist!", MSG_TITLE);
                        return false;
                    }
                }

                #endregion

                MyDS = GetStateTransitions(CurrentState);

                foreach (DataRow dr in MyDS.Tables[0].Rows)
                {

                    current_ActionCode = dr["ActionCode"].ToString();
                    if (current_ActionCode != "" && String.Compare(current_ActionCode, ActionCode, true) == 0)
                    {
                        strManualPrivs = dr["ManualPrivs"].ToString();
                        strUserID = LogonInfo.UserID.ToString();
                        if (CheckManualPrivilege(strUserID, strManualPrivs))
                        {

                            strEndState = dr["EndState"].ToString();
                            string strStartState = dr["StartState"].ToString();
                            strESignOption = dr["ManualESignDialog"].ToString();
                            strNotifyType = dr["NotifyType"].ToString();
                            strNotifyTarget = dr["NotifyTarget"].ToString();

                            // A notification is queued only for rows that carry an e-sign option
                            // and a notify type, before the state write.
                            if (strESignOption != "" && strNotifyType != "")
                                MessageQueue.CreateNewMessage(strNotifyType, "", strNotifyTarget, "", "", "", "", strUserID);

                            // Called without rule data, so transitions chained from a transient
                            // state evaluate their rules with no data.
                            return SetAndManageTransientState(strEndState);

                        }
                        else
                        {                            
                            // After logging, the next matching row is tried.
                            LWErrorHandler.LogErrorToDB(strManualPrivs + " privilege not available to user!", Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.WARNING.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, strHostName, this.ToString(), "PerformManualTransitionForWeb");
                        }
                    }
                }
                // No row matched the code, or the user lacks the privilege for every row that did.
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }

        }
        /// <summary>
        /// This internal function will Returns  File object based on LWOBJECT_TYPE and Unique Key Value 
        /// </summary>
        /// <param name=""></param>
        /// <returns>DataTable</returns>
        private DataTable GetFileObject()
        {
            // Returns all columns of the object's matching rows, filtering on every key pair
            // including blank values; callers read only the first row. On failure an empty table
            // is returned, so the callers' Rows[0] access throws into their own catch.
            DataSet MyDS = new DataSet();
            DataTable mytable = new DataTable();
            string strSql = "";

            try
            {
                strSql = "Select * from " + LWOBJECT_TABLE + " Where 1=1 ";
                IDictionaryEnumerator Myenumerator = UniqueKeyValuePair.GetEnumerator();
                while (Myenumerator.MoveNext())
                    strSql = strSql + " AND " + Myenumerator.Key.ToString() + " = '" + SqlQuote(Myenumerator.Value.ToString()) + "'";

                using (MyDS = db.ExecuteDataSet(System.Data.CommandType.Text, strSql)) 
                {
                    mytable = MyDS.Tables[0];
                }
                return mytable;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }

            return mytable;
        }

        /// <summary>
        /// This function will Returns Action code collections
        /// </summary>
        /// <param name="">none</param>
        /// <returns>List<LWActionCode></returns>
        public List<LWActionCode> GetActionCodes()
        {
            // Lists the manual ("M") transitions leaving CurrentState that have an ACTIONCODES
            // entry for this object type. Order is ACTIONTYPE descending, then ACTIONCODEORDER and
            // code, and each entry carries a flag for whether the signed-in user holds that row's
            // privilege. CurrentState is the cached field, not a fresh read, so it reflects
            // construction time or this instance's last transition. A code used by several
            // transitions appears once for each.
            DataSet MyDS = new DataSet();
            DataTable mytable = new DataTable();
            LWActionCode oLWActionCode = new LWActionCode();
            List<LWActionCode> myActionCodeList = new List<LWActionCode>();
            string strSql = "";
            string strPriv = "";
            string strUserID = "";

            try
            {
                strSql = "";
                strPriv = "";
                strUserID = "";

                //Added actioncodes for the validation and returning of native properties for the objects
                int intUserID = LogonInfo.UserID;
                strUserID = intUserID.ToString();

                strSql = "SELECT S.ACTIONCODE, A.ACTIONLABEL, MANUALPRIVS FROM STATETRANSITIONS S, ACTIONCODES A " +
                  " WHERE S.OBJECTTYPE = A.OBJECTTYPE AND S.ACTIONCODE = A.ACTIONCODE AND TRANSMODE = 'M' AND S.OBJECTTYPE = '" + SqlQuote(LWOBJECT_TYPE) + "'" +
                  " AND STARTSTATE= '" + SqlQuote(CurrentState) + "' ORDER BY A.ACTIONTYPE DESC, A.ACTIONCODEORDER, A.ACTIONCODE";

                using(MyDS = db.ExecuteDataSet(System.Data.CommandType.Text, strSql))
                {
                    mytable = MyDS.Tables[0];
                }

                // Rows with an empty action code are skipped. If a step throws, the list built so
                // far is returned.
                for (int i = 0; i < mytable.Rows.Count; i++)
                {
                    if (mytable.Rows[i]["ActionCode"].ToString() != "")
                    {
                        oLWActionCode = new LWActionCode();
                        oLWActionCode.Action_Code = mytable.Rows[i]["ActionCode"].ToString();
                        oLWActionCode.Action_Label = mytable.Rows[i]["ActionLabel"].ToString();
                        strPriv = mytable.Rows[i]["ManualPrivs"].ToString();
                        // Runs one privilege query per row.
                        oLWActionCode.Is_Priv_Available = CheckManualPrivilege(strUserID, strPriv);
                        myActionCodeList.Add(oLWActionCode);
                    }
                }
                return myActionCodeList;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }

            return myActionCodeList;

        }
        /// <summary>
        /// This function will Returns Action code collections
        /// </summary>
        /// <param name="">none</param>
        /// <returns>List<LWActionCode></returns>
        public List<LWActionCode> GetAllActionCodes()
        {
            // Every action code defined for the object type, in the same order as GetActionCodes,
            // whatever the state or privilege; Is_Priv_Available keeps its default.
            DataSet MyDS = new DataSet();
            DataTable mytable = new DataTable();
            LWActionCode oLWActionCode = new LWActionCode();
            List<LWActionCode> myActionCodeList = new List<LWActionCode>();
            string strSql = "";

            try
            {
                strSql = "SELECT ACTIONCODE, ACTIONLABEL FROM ACTIONCODES WHERE OBJECTTYPE = '" + SqlQuote(LWOBJECT_TYPE) + "' ORDER BY ACTIONTYPE DESC, ACTIONCODEORDER, ACTIONCODE";
                using(MyDS = db.ExecuteDataSet(System.Data.CommandType.Text, strSql))
                {
                mytable = MyDS.Tables[0];
                }

                for (int i = 0; i < mytable.Rows.Count; i++)
                {
                    if (mytable.Rows[i]["ActionCode"].ToString() != "")
                    {
                        oLWActionCode = new LWActionCode();
                        oLWActionCode.Action_Code = mytable.Rows[i]["ActionCode"].ToString();
                        oLWActionCode.Action_Label = mytable.Rows[i]["ActionLabel"].ToString();
                        myActionCodeList.Add(oLWActionCode);
                    }
                }
                return myActionCodeList;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }

            return myActionCodeList;

        }

        /// <summary>
        /// This function will Check for file existence
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="strPath"></param>
        /// <returns>true/false</returns>
        public bool DoesExist(string strFileName, string strPath)
        {
            try
            {
                // The folder and name are joined with a backslash, so an empty strPath checks
                // "\name" at the root of the current drive. Any exception also gives false.
                if (File.Exists(strPath + "\\" + strFileName))
                    return true;
                else
                    return false;
            }
            catch
            {
                        return false;
            }
        }

        /// <summary>
        /// Escapes single quotes of a value placed inside a SQL string literal
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>escaped value</returns>
        private static string SqlQuote(string value)
        {
            // Doubles each single quote so the value cannot close the literal early; for example,
            // it's becomes it''s. Null stays null, which string concatenation treats as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion


    }
}
