/*
 * Lets a user list, add, edit and delete rows of the LWOBJECTS table, and keeps each object's rows
 * in STATEMASTER and STATETRANSITIONS in step with it. The constructor creates the shared Database
 * and fills the grid, and selecting a grid row copies its values into the detail fields. Add
 * switches the string mode to ADD and locks the grid. Save then either inserts a new object, after
 * writing its three states and two transitions, or updates the selected row; afterwards it always
 * resets the mode to EDIT. Delete can remove an object's states and transitions before removing
 * its LWOBJECTS row. All SQL is built as text with single quotes doubled, and most failures are
 * logged through LWErrorHandler instead of being raised.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    public partial class LWObjectsConfiguration : Form
    {
        /// <summary>
        /// Database obtained from LogonInfo in the constructor and used by every query and command
        /// on this form.
        /// </summary>
        Database db;
        
        /// <summary>
        /// Order matters here: InitializeComponent must create the grid before FillLWObjects binds
        /// it, and db must exist before any query runs. MSG_TITLE gets its localized text here
        /// because the field initializer runs before this body, so the literal initial value only
        /// lasts until this point.
        /// </summary>
        public LWObjectsConfiguration()
        {
            InitializeComponent();            
            db = LogonInfo.CreateDatabase();
            MSG_TITLE = Localize.GetLocalText(0, "LWOBJECT MASTER");
            FillLWObjects();
        }

        /// <summary>
        /// Form modes. The form stores a mode as a string through ToString, so EDIT and ADD are
        /// compared as the texts "EDIT" and "ADD".
        /// </summary>
        private enum MODE
        {
            EDIT,
            ADD,
        }

        /// <summary>
        /// Starts as "EDIT", the same text as MODE.EDIT.ToString(), so Save treats the form as
        /// editing the selected row until Add is pressed.
        /// </summary>
        private string mstrMode = "EDIT";
        private string LWObjectMode
        {
            get { return mstrMode; }
            set { mstrMode = value; }
        }

        /// <summary>
        /// Caption for every message box on the form; the constructor overwrites it with a
        /// localized value.
        /// </summary>
        private String MSG_TITLE = "LWOBJECT MASTER";

        /// <summary>
        /// Reloads all LWOBJECTS rows into the grid, then sets column widths and localized headers.
        /// The column lookups by name depend on the SELECT returning these four column names. If
        /// the query throws, the error is only logged and the grid keeps whatever it showed before.
        /// </summary>
        private void FillLWObjects()
        {
            string strSQL;
            DataSet dsLWObjects = new DataSet();

            try
            {
                strSQL = "SELECT OBJECT_NAME, OBJECT_DESCRIPTION, IS_AUDIT_TRAIL_REQUIRED, IS_AUDIT_FROM_NULL_TRANSACTION FROM LWOBJECTS";
                using (DataSet ds = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    dsLWObjects = ds;
                    dgvLWObjects.DataSource = dsLWObjects.Tables[0];
                }
                // The widths add up to 655 pixels, about the grid's 654-pixel width, so the four
                // columns together span the grid.
                dgvLWObjects.Columns["OBJECT_NAME"].Width = 150;
                dgvLWObjects.Columns["OBJECT_DESCRIPTION"].Width = 200;
                dgvLWObjects.Columns["IS_AUDIT_TRAIL_REQUIRED"].Width = 165;
                dgvLWObjects.Columns["IS_AUDIT_FROM_NULL_TRANSACTION"].Width = 140;
                dgvLWObjects.Columns["OBJECT_NAME"].HeaderText = Localize.GetLocalText(0, "OBJECT NAME");
                dgvLWObjects.Columns["OBJECT_DESCRIPTION"].HeaderText = Localize.GetLocalText(0, "OBJECT DESCRIPTION");
                dgvLWObjects.Columns["IS_AUDIT_TRAIL_REQUIRED"].HeaderText = Localize.GetLocalText(0, "AUDIT TRAIL REQUIRED");
                dgvLWObjects.Columns["IS_AUDIT_FROM_NULL_TRANSACTION"].HeaderText = Localize.GetLocalText(0, "AUDIT FROM NULL");
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        /// <summary>
        /// Copies the selected grid row into the detail fields and changes nothing when no row is
        /// selected. The grid allows one full-row selection, so SelectedRows[0] is the current row.
        /// The audit columns go through Convert.ToBoolean, where numeric 0 gives false and any
        /// other number gives true. A value it can't convert throws, and the message is shown and
        /// logged.
        /// </summary>
        private void DisplayLWObjectDetails()
        {
            try
            {
                if (dgvLWObjects.SelectedRows.Count > 0)
                {
                    this.txtObjectName.Text = dgvLWObjects.SelectedRows[0].Cells["OBJECT_NAME"].Value.ToString();
                    this.txtObjectDescription.Text = dgvLWObjects.SelectedRows[0].Cells["OBJECT_DESCRIPTION"].Value.ToString();
                    this.chkATRequired.Checked = Convert.ToBoolean(dgvLWObjects.SelectedRows[0].Cells["IS_AUDIT_TRAIL_REQUIRED"].Value);
                    this.chkAuditFromNull.Checked = Convert.ToBoolean(dgvLWObjects.SelectedRows[0].Cells["IS_AUDIT_FROM_NULL_TRANSACTION"].Value);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        /// <summary>
        /// Removes every STATEMASTER row whose OBJECTTYPE equals the name. Quotes are doubled, so a
        /// name like O'X becomes 'O''X' in the SQL. Returns true only when at least one row was
        /// deleted, so an object with no states gives false. Errors are logged and also give false.
        /// Callers on this form ignore the result.
        /// </summary>
        private bool DeleteStates(string strLWObject)
        {
            string strSQL = "";
            try
            {
                strSQL = "DELETE FROM STATEMASTER WHERE OBJECTTYPE = '" + strLWObject.Replace("'", "''") + "'";
                if (db.ExecuteNonQuery(CommandType.Text, strSQL) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                return false;
            }
        }

        /// <summary>
        /// Works like DeleteStates but on STATETRANSITIONS: true only when a row was removed, and
        /// false on zero rows or on an error.
        /// </summary>
        private bool DeleteStateTransitions(string strLWObject)
        {
            string strSQL = "";
            try
            {
                strSQL = "DELETE FROM STATETRANSITIONS WHERE OBJECTTYPE = '" + strLWObject.Replace("'", "''") + "'";
                if (db.ExecuteNonQuery(CommandType.Text, strSQL) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                return false;
            }
        }

        /// <summary>
        /// Rejects only an empty name. The caller has already trimmed it, so a name made only of
        /// spaces also fails. In that case it shows a message and returns false.
        /// </summary>
        private bool CheckRequiredParameters(string strObjectName)
        {
            try
            {
                if (strObjectName == "")
                {
                    MessageBox.Show(Localize.GetLocalText(0, "LWObject name must be added!"),
                    MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                return false;
            }
        }

        /// <summary>
        /// Looks the trimmed name up in LWOBJECTS. ExecuteScalar returns the first column of the
        /// first row, or null when no row matches, so any match gives true. An error is logged and
        /// returns false, which the Add path reads as no duplicate and carries on.
        /// </summary>
        private bool CheckDuplicate(string strLWObjectName)
        {
            string strSQL = "";            
            string strValue = "";

            try
            {
                strSQL = "SELECT OBJECT_NAME FROM LWOBJECTS WHERE OBJECT_NAME = '" + strLWObjectName.Trim().Replace("'", "''") + "'";
                strValue = (string)db.ExecuteScalar(CommandType.Text, strSQL);

                if ((strValue != "") && (strValue != null))
                    return true;                
                else
                    return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                return false;
            }
        }

        /// <summary>
        /// True when STATEMASTER holds a row for this object type. No rows (null), an empty state
        /// name, or an error after logging all give false.
        /// </summary>
        private bool CheckStateForObjectExist(string strLWObjectName)
        {
            string strSQL = "";
            string strValue = "";

            try
            {
                strSQL = "SELECT STATENAME FROM STATEMASTER WHERE OBJECTTYPE = '" + strLWObjectName.Trim().Replace("'", "''") + "'";
                strValue = (string)db.ExecuteScalar(CommandType.Text, strSQL);
                
                if ((strValue != "") && (strValue != null))
                    return true;
                else
                    return false;                
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                return false;
            }
        }

        /// <summary>
        /// True when STATETRANSITIONS has a row for this object type, found by reading back the
        /// OBJECTTYPE column itself. Errors are logged and give false.
        /// </summary>
        private bool CheckTransitionsForObjectExist(string strLWObjectName)
        {
            string strSQL = "";
            string strValue ="";
            try
            {
                strSQL = "SELECT OBJECTTYPE FROM STATETRANSITIONS WHERE OBJECTTYPE = '" + strLWObjectName.Trim().Replace("'", "''") + "'";
                strValue = (string)db.ExecuteScalar(CommandType.Text, strSQL);
                
                if ((strValue != "") && (strValue != null))
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                return false;
            }
        }

        /// <summary>
        /// Prepares STATEMASTER and STATETRANSITIONS for a new object before its LWOBJECTS row is
        /// inserted. Each table is handled on its own. When it has no rows for the object, the
        /// defaults are inserted. When rows exist, the user chooses between replacing them (delete,
        /// then insert the defaults) and keeping them untouched. The delete runs first so the new
        /// defaults are not removed along with the old rows.
        /// </summary>
        private void ValidateLWObjectForConsistency(string strLWObjectName)
        {
            try
            {
                if (CheckStateForObjectExist(strLWObjectName))
                {
                    if (MessageBox.Show(Localize.GetLocalText(0, "States for this LWObject already exists in state master, do you want to delete existing states?"),
                            MSG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        DeleteStates(strLWObjectName);
                        SaveStates(strLWObjectName);
                    }
                }
                else
                {
                    SaveStates(strLWObjectName);
                }

                // Checked after the states are settled, so answering No to the first question
                // still leads to this second one.
                if (CheckTransitionsForObjectExist(strLWObjectName))
                {
                    if (MessageBox.Show(Localize.GetLocalText(0, "State transitions for this LWObject already exists, do you want to delete existing transitions?"),
                            MSG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        DeleteStateTransitions(strLWObjectName);
                        SaveStateTransitions(strLWObjectName);
                    }
                }
                else
                {
                    SaveStateTransitions(strLWObjectName);
                }
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        /// <summary>
        /// Inserts the two default transitions for an object: NULL to ACTIVE with action
        /// NAME_CREATE, and ACTIVE to RETIRED with action NAME_DELETE, both with TransMode 'M' and
        /// AutoPriority 0. For the name " order " the type becomes ORDER and the actions
        /// ORDER_CREATE and ORDER_DELETE. The start state 'NULL' is the quoted text NULL, matching
        /// the NULL state row SaveStates writes, not an SQL null.
        /// </summary>
        private void SaveStateTransitions(string strLWObjectName)
        {
            string strSQL = "";
            string strSQL1 = "";
            string strAction = ""; 
            string strDelAction ="";
            
            try
            {                                
                strAction = strLWObjectName.ToUpper().Trim().Replace("'", "''") + "_CREATE";
                strDelAction = strLWObjectName.ToUpper().Trim().Replace("'", "''") + "_DELETE";

                strSQL = "INSERT INTO STATETRANSITIONS (ObjectType, StartState, EndState, TransMode, AutoPriority, ActionCode ) Values ('"+ strLWObjectName.ToUpper().Trim().Replace("'", "''") +
                         "', 'NULL','ACTIVE', 'M', 0, '" + strAction + "')";
                strSQL1 = "INSERT INTO STATETRANSITIONS (ObjectType, StartState, EndState, TransMode, AutoPriority, ActionCode ) Values ('" + strLWObjectName.ToUpper().Trim().Replace("'", "''") +
                         "', 'ACTIVE','RETIRED', 'M', 0,'" + strDelAction + "')";

                // If the first insert throws, the second is skipped and only the error is logged,
                // so no transitions are written. If the second throws, the first row stays.
                db.ExecuteNonQuery(CommandType.Text, strSQL);
                db.ExecuteNonQuery(CommandType.Text, strSQL1);                
            }            
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        /// <summary>
        /// Inserts the three default states NULL, ACTIVE and RETIRED for the object, with the
        /// upper-cased, trimmed name as ObjectType and an empty description. Returns true only when
        /// all three inserts report a row.
        /// </summary>
        private bool SaveStates(string strLWObjectName)
        {
            string strSQL = "";
            string strSQL1 = "";
            string strSQL2 = "";
            
            try
            {
                strSQL = "INSERT INTO  STATEMASTER(StateName, StateType, StateDescr, ObjectType) Values ('NULL','NULL', '','" + strLWObjectName.ToUpper().Trim().Replace("'", "''") + "')";
                strSQL1 = "INSERT INTO  STATEMASTER(StateName, StateType, StateDescr, ObjectType) Values ('ACTIVE','PERSISTED', '','" + strLWObjectName.ToUpper().Trim().Replace("'", "''") + "')";
                strSQL2 = "INSERT INTO  STATEMASTER(StateName, StateType, StateDescr, ObjectType) Values ('RETIRED','RETIRED', '','" + strLWObjectName.ToUpper().Trim().Replace("'", "''") + "')";
                // The && chain stops at the first insert that reports zero rows, so the later
                // states are not written. An exception also stops the chain and returns false
                // after logging.
                if ((db.ExecuteNonQuery(CommandType.Text, strSQL) > 0) && (db.ExecuteNonQuery(CommandType.Text, strSQL1) > 0) && (db.ExecuteNonQuery(CommandType.Text, strSQL2) > 0))
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes one LWOBJECTS row and picks insert or update from the current mode string. In ADD
        /// mode it refuses an existing name, sets up states and transitions, then inserts. In any
        /// other mode it asks for confirmation and updates the row selected in the grid. Both flags
        /// arrive as 1 or 0 and go into the SQL as numbers.
        /// </summary>
        private void SaveLWObjects(string strLWObjectName, string strObjectDesc, int intATRequired, int intATFromNull)
        {
            string strSQL = "";
            string strLWObject = "";

            try
            {
                if (LWObjectMode == MODE.ADD.ToString())
                {
                    if (CheckDuplicate(strLWObjectName))
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "LWObject with this name already exists!"),
                        MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // States and transitions are written before the LWOBJECTS insert, so they stay
                    // in place even if that insert then fails.
                    ValidateLWObjectForConsistency(strLWObjectName);

                    strSQL = "INSERT INTO LWOBJECTS (OBJECT_NAME, OBJECT_DESCRIPTION, IS_AUDIT_TRAIL_REQUIRED, IS_AUDIT_FROM_NULL_TRANSACTION) Values ('" +
                        strLWObjectName.Replace("'", "''") + "','" +
                        strObjectDesc.Replace("'", "''") + "', " +
                        intATRequired + ", " +
                        intATFromNull + ")";

                    // ExecuteNonQuery returns the count of affected rows. Zero rows is reported as
                    // an error even though no exception was thrown.
                    if (db.ExecuteNonQuery(CommandType.Text, strSQL) > 0)
                    {
                        MessageBox.Show("New LWObject added sucessfully!", MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);                        
                    }
                    else
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Error occured while adding new LWObject!"),
                        MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    if (MessageBox.Show(Localize.GetLocalText(0, "Are you sure to save the changes made to selected LWObject?"),
                        MSG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // If no row is selected after the user confirms, nothing is written and no
                        // message is shown.
                        if (dgvLWObjects.SelectedRows.Count > 0)
                        {
                            // The WHERE clause uses the name read from the grid, not the text box,
                            // so the row is found by its stored name. The name box is read-only
                            // outside ADD mode, so the two names normally match. Only LWOBJECTS
                            // changes here; rows in STATEMASTER and STATETRANSITIONS stay as they
                            // are.
                            strLWObject = dgvLWObjects.SelectedRows[0].Cells["OBJECT_NAME"].Value.ToString();
                            
                            strSQL = "UPDATE LWOBJECTS SET OBJECT_NAME = '" +
                                strLWObjectName.Replace("'", "''") + "', OBJECT_DESCRIPTION = '" +
                                strObjectDesc.Replace("'", "''") + "', IS_AUDIT_TRAIL_REQUIRED = " +
                                intATRequired + ", IS_AUDIT_FROM_NULL_TRANSACTION = " +
                                intATFromNull + " WHERE OBJECT_NAME = '" + strLWObject.Replace("'", "''") + "'";
                            
                            if (db.ExecuteNonQuery(CommandType.Text, strSQL) > 0)
                            {
                                MessageBox.Show(Localize.GetLocalText(0, "Selected LWObject updated sucessfully!"),
                                MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                MessageBox.Show(Localize.GetLocalText(0, "Error occured while updating selected LWObject!"),
                                MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        /// <summary>
        /// Removes an object's LWOBJECTS row after offering, in two separate prompts, to remove its
        /// states and then its transitions. Answering No keeps those rows, but the LWOBJECTS row is
        /// still deleted. Returns true only when an LWOBJECTS row was removed, so an empty or
        /// unknown name gives false.
        /// </summary>
        private bool DeleteLWObject(string strLWObjectName)
        {
            string strSQL = "";

            try
            {
                if (CheckStateForObjectExist(strLWObjectName))
                {
                    if (MessageBox.Show(Localize.GetLocalText(0, "States for this LWObject exists in state master, do you want to delete these states?"),
                            MSG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        DeleteStates(strLWObjectName);
                    }
                }

                if (CheckTransitionsForObjectExist(strLWObjectName))
                {
                    if (MessageBox.Show(Localize.GetLocalText(0, "State transitions for this LWObject exists in state transitions, do you want to delete these transitions?"),
                            MSG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        DeleteStateTransitions(strLWObjectName);
                    }
                }

                strSQL = "Delete FROM LWOBJECTS WHERE OBJECT_NAME = '" + strLWObjectName.Replace("'", "''") + "'";
                if (db.ExecuteNonQuery(CommandType.Text, strSQL) > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
                return false;                
            }
        }

        /// <summary>
        /// Enters ADD mode: clears and unlocks the detail fields and disables the grid, so a
        /// selection change can't refill the fields while the new object is being typed. Save or
        /// Cancel re-enables them.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                LWObjectMode = MODE.ADD.ToString();
                btnAdd.Enabled = false;
                dgvLWObjects.Enabled = false;
                txtObjectDescription.Text = "";
                txtObjectName.Text = "";
                chkATRequired.Checked = false;
                chkAuditFromNull.Checked = false;
                txtObjectName.ReadOnly = false;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        /// <summary>
        /// Normalizes the input before saving: the name is upper-cased and trimmed, the description
        /// trimmed, and each check box turned into 1 or 0. For " order " with only the audit trail
        /// box checked, this passes ORDER, the description, 1 and 0 to SaveLWObjects.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string strLWObjectName = "";
            string strObjectDesc = "";
            int intATRequired = 0;
            int intATFromNull = 0;
            bool blnPass = false;
            try
            {
                strLWObjectName = txtObjectName.Text.ToUpper().Trim();
                strObjectDesc = txtObjectDescription.Text.Trim();

                intATRequired = (chkATRequired.Checked ? 1 : 0);
                intATFromNull = (chkAuditFromNull.Checked ? 1 : 0);
                blnPass = CheckRequiredParameters(strLWObjectName);

                // The grid reloads only after a save attempt; a rejected empty name skips both the
                // save and the reload.
                if (blnPass)
                {
                    SaveLWObjects(strLWObjectName, strObjectDesc, intATRequired, intATFromNull);
                    FillLWObjects();
                }

                // Runs whether or not validation passed, so a failed Add also leaves ADD mode and
                // the user must press Add again.
                LWObjectMode = MODE.EDIT.ToString();
                txtObjectName.ReadOnly = true;
                dgvLWObjects.Enabled = true;
                btnAdd.Enabled = true;
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.USER.ToString());
            }
        }

        /// <summary>
        /// Deletes the object selected in the grid after confirmation. With no selection the name
        /// stays empty, the prompt still appears, and a Yes calls DeleteLWObject with the empty
        /// name.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string strLWObjectName = "";
            try
            {
                if (dgvLWObjects.SelectedRows.Count > 0)
                {
                    strLWObjectName = dgvLWObjects.SelectedRows[0].Cells["OBJECT_NAME"].Value.ToString();
                }

                if (MessageBox.Show(Localize.GetLocalText(0, "Are you sure to delete the selected LWObject?"),
                    MSG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (DeleteLWObject(strLWObjectName))
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Selected LWObject deleted successfully!"),
                        MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                        // The grid reloads only on success; after a failure it keeps showing the
                        // old rows.
                        FillLWObjects();
                    }
                    else
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Error while deleting the selected LWObject!"),
                        MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        /// <summary>
        /// Leaves ADD mode without saving and reloads the fields from the selected row, discarding
        /// anything typed. No database call is made.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            LWObjectMode = MODE.EDIT.ToString();
            btnAdd.Enabled = true;
            txtObjectName.ReadOnly = true;
            dgvLWObjects.Enabled = true;
            DisplayLWObjectDetails();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the detail fields in step with the current grid row. DisplayLWObjectDetails
        /// already catches its own errors, so this catch is a second layer.
        /// </summary>
        private void dgvLWObjects_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                DisplayLWObjectDetails();
            }
            catch (Exception err)
            {
                LWErrorHandler.LogErrorToDB(err, Error.SECURITY_LEVEL.MODERATE.ToString(), Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        /// <summary>
        /// Applies localized texts once the form loads. The grid headers are localized separately
        /// in FillLWObjects.
        /// </summary>
        private void LWObjectsConfiguration_Load(object sender, EventArgs e)
        {
            this.RefreshGUI();
        }

        /// <summary>
        /// Replaces the literal captions set in InitializeComponent with localized texts. Each call
        /// to GetLocalText passes the literal as its second argument, together with a numeric first
        /// argument.
        /// </summary>
        void RefreshGUI()
        {
            this.Text = Localize.GetLocalText(0, "LWObjects Configuration");
            lblObjectName.Text = Localize.GetLocalText(0, "Object Name");
            lblObjectDesc.Text = Localize.GetLocalText(0, "Object Description");
            grpLWObjects.Text =Localize.GetLocalText(0 , "LWObjects Details");
            chkATRequired.Text = Localize.GetLocalText(0, "Is_Audit_Trail_Required");
            chkAuditFromNull.Text = Localize.GetLocalText(0, "Is_Audit_From_Null_Transaction");
            btnAdd.Text = Localize.GetLocalText(5708, "Add");
            btnSave.Text = Localize.GetLocalText(194, "Save");
            btnDelete.Text = Localize.GetLocalText(555, "Delete");
            btnCancel.Text = Localize.GetLocalText(2, "Cancel");
            btnClose.Text = Localize.GetLocalText(346, "Close");
        }
    }
}
