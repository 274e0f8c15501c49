/*
 * A dialog for maintaining the PRIVS table, whose rows pair a URVALUE with a PRIVDESCR. The
 * constructor opens the database and fills the grid, and selecting a grid row copies its two
 * values into the text boxes. Add switches the form into ADD mode, locks the grid and clears the
 * boxes; Save validates the boxes, then inserts or updates depending on the mode, and after a
 * successful save returns to EDIT and refills the grid. The mode is kept as a string in mstrMode
 * and compared against MODE names. Helper methods catch their exceptions and log them through
 * LWErrorHandler instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace LWPlatform
{
    public partial class PrivilegeMaster : Form
    {

        /// <summary>
        /// The two form states; the code uses only their names, through ToString, and stores them
        /// in the string property below.
        /// </summary>
        private enum MODE
        {
            EDIT,
            ADD
        }

        private string PrivilegeMode
        {
            get { return mstrMode; }
            set { mstrMode = value; }
        }

        /// <summary>
        /// Starting in EDIT lets the first grid fill enable Delete and makes Save update the
        /// selected row.
        /// </summary>
        private string mstrMode = MODE.EDIT.ToString();

        /// <summary>
        /// Created once in the constructor and used by every query and command in the form.
        /// </summary>
        private Database db;

        //Variable to hold the Application name. This variable is used as the message box caption in this form
        private string MSG_TITLE = "PRILETOR - Privilege Master";

        #region Constructors
        public PrivilegeMaster()
        {
            InitializeComponent();

            // Must be set before FillPrivilegeMasterGrid runs, and InitializeComponent must come
            // first because the fill reads the grid and the URVALUE text box.
            db = LogonInfo.CreateDatabase();

            // Replaces the fallback caption with the localized one used by every message box.
            MSG_TITLE = Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "Privilege Master");       

            FillPrivilegeMasterGrid();
        }
        #endregion Constructors

        #region Helper Methods
        // Helper method to fill the grid with details
        private void FillPrivilegeMasterGrid()
        {
            string strQuery;
            DataSet dsGetRecords = new DataSet();
            try
            {
                DataRow[] dr = null;
                // Single quotes are doubled because the value goes into a DataTable.Select filter
                // below, e.g. ab'c becomes 'ab''c'.
                string strURValue = txtURValue.Text.Trim().Replace("'", "''");
                // The column aliases are the localized texts. Cells are later looked up by the
                // names URVALUE and PRIVDESCR, and the filter below names URVALUE, so those
                // lookups rely on the aliases resolving to these names.
                strQuery = "Select URVALUE AS \"" + Localize.GetLocalText(0, "URVALUE")  + "\" "
                         + ",PRIVDESCR AS \"" + Localize.GetLocalText(0, "PRIVDESCR")  + "\"  FROM PRIVS";

                using (dsGetRecords = db.ExecuteDataSet(CommandType.Text, strQuery)) 
                {
                    dgvPrivileges.DataSource = dsGetRecords.Tables[0];
                }

                // Fixed widths assume the query's column order: index 0 is URVALUE and index 1 is
                // PRIVDESCR.
                dgvPrivileges.Columns[0].Width = 280;
                dgvPrivileges.Columns[1].Width = 300;

                // In EDIT mode the row whose URVALUE equals the text box is reselected, e.g. after
                // saving X1 the grid row for X1 is highlighted again. In ADD mode Delete stays
                // disabled.
                if (PrivilegeMode == MODE.EDIT.ToString())
                {
                    if (dgvPrivileges.RowCount > 0)
                    {
                        if (dsGetRecords.Tables[0] != null)
                        {
                            dr = dsGetRecords.Tables[0].Select("URVALUE = '" + strURValue + "'");
                        }
                        if (dr != null && dr.Length > 0)
                        {
                            for (int i = 0; i < dgvPrivileges.Rows.Count; i++)
                            {
                                DataRowView view = dgvPrivileges.Rows[i].DataBoundItem as DataRowView;
                                // Compares each grid row's bound DataRow with the filtered row to
                                // find the grid index of that same row.
                                if (view.Row.Equals(dr[0]))
                                {
                                    // Selecting fires SelectionChanged, which refreshes the text
                                    // boxes from this row.
                                    dgvPrivileges.Rows[i].Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Delete is enabled even for an empty grid; the click handler then reports
                    // that no row is selected.
                    btnDeletePrivilege.Enabled = true;
                }
                else
                {
                    btnDeletePrivilege.Enabled = false;
                }
            }
            catch (Exception Err)
            {
                // The error is logged and swallowed, so the grid keeps whatever it showed before.
                LWErrorHandler.LogErrorToDB(Err, Error.SECURITY_LEVEL.ONLOGGER.ToString(), Error.LOG_TYPE.FORMS.ToString());
            }
        }

        //Helper method to show information in the controls
        private void DisplayPrivilegeMasterDetails()
        {
            string strURValue = "";
            string strPrivDescr = "";
            DataSet dsGetRecords = new DataSet();
            try
            {
                // With no selection, e.g. right after ClearSelection in btnAdd_Click, the boxes
                // are left as they are, which is why Add clears them itself.
                if (dgvPrivileges.SelectedRows.Count > 0)
                {

                    // A DBNull cell yields an empty string here.
                    strURValue = dgvPrivileges.SelectedRows[0].Cells["URVALUE"].Value.ToString();
                    strPrivDescr = dgvPrivileges.SelectedRows[0].Cells["PRIVDESCR"].Value.ToString();
                   
                    txtURValue.Text = strURValue;
                    txtPrivDesc.Text = strPrivDescr;
                   
                }
            }
            catch (Exception Err)
            {
                LWErrorHandler.LogErrorToDB(Err, Error.SECURITY_LEVEL.ONLOGGER.ToString(), Error.LOG_TYPE.FORMS.ToString());
            }
        }

        // Helper method to save privileges
        private bool SavePrivileges()
        {
            // Returns true only when a row was inserted or updated; btnSave_Click refills the grid
            // only then.
            string strOldURVal = "";
            string strNewURVal = "";
            string strPrivDescr = "";
            string strQuery;
            bool bSave = false;
            try
            {
                // Values are trimmed before saving; btnSave_Click has already rejected blank
                // input.
                strNewURVal = txtURValue.Text.Trim();
                strPrivDescr = txtPrivDesc.Text.Trim();

                // In ADD mode the insert runs only when CheckPrivilege finds no row with this
                // URVALUE. CheckPrivilege also returns false when its query fails, so the insert
                // is then attempted.
                if (PrivilegeMode == MODE.ADD.ToString()) // ADD mode
                {
                    if (!CheckPrivilege(strNewURVal))
                    {
                        // Placeholders come from BuildParameterName so their prefix suits the
                        // database provider, and the values are bound as parameters.
                        strQuery = "Insert Into PRIVS (URVALUE, PRIVDESCR) Values ("
                         + db.BuildParameterName("URVALUE") + "," + db.BuildParameterName("PRIVDESCR") + ")";

                        DbCommand cmdInsert = db.GetSqlStringCommand(strQuery);
                        db.AddInParameter(cmdInsert, "URVALUE", DbType.String, strNewURVal);
                        db.AddInParameter(cmdInsert, "PRIVDESCR", DbType.String, strPrivDescr);

                        if (db.ExecuteNonQuery(cmdInsert) > 0)
                        {
                            MessageBox.Show(Localize.GetLocalText(0,"New privilege added"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            bSave = true;
                        }
                        else
                        {
                            MessageBox.Show(Localize.GetLocalText(0, "Error occurred while adding new privilege"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Privilege already exists"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                else // EDIT mode
                {
                    // In EDIT mode the selected row's URVALUE is the key of the row being updated;
                    // with no selection nothing runs and false is returned.
                    if (dgvPrivileges.SelectedRows.Count > 0)
                    {
                        strOldURVal = dgvPrivileges.SelectedRows[0].Cells["URVALUE"].Value.ToString().Trim();

                        // The duplicate check runs only when the key changes, e.g. renaming A to B
                        // checks for B, while editing only A's description skips it, since A's own
                        // row would match.
                        if (strNewURVal != strOldURVal)
                        {
                            if (CheckPrivilege(strNewURVal))
                            {
                                MessageBox.Show(Localize.GetLocalText(0, "Privilege already exists"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // The early return leaves the mode and the controls unchanged so
                                // the user can correct the value.
                                return bSave;
                            }
                        }

                        // The WHERE clause matches the old key, so the key itself can be renamed;
                        // an affected count of 0 means no row had that key.
                        strQuery = "Update PRIVS Set URVALUE = " + db.BuildParameterName("NEWURVALUE") + ", PRIVDESCR = " + db.BuildParameterName("PRIVDESCR") + " WHERE URVALUE = " + db.BuildParameterName("OLDURVALUE");

                        DbCommand cmdUpdate = db.GetSqlStringCommand(strQuery);
                        db.AddInParameter(cmdUpdate, "NEWURVALUE", DbType.String, strNewURVal);
                        db.AddInParameter(cmdUpdate, "PRIVDESCR", DbType.String, strPrivDescr);
                        db.AddInParameter(cmdUpdate, "OLDURVALUE", DbType.String, strOldURVal);

                        if (db.ExecuteNonQuery(cmdUpdate) > 0)
                        {
                            MessageBox.Show(Localize.GetLocalText(0, "Selected privilege updated"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            bSave = true;
                        }
                        else
                        {
                            MessageBox.Show(Localize.GetLocalText(0, "Error occurred while updating selected privilege"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // Restores the controls that btnAdd_Click disabled and returns to EDIT before the
                // caller refills the grid, so the refill reselects the saved row and enables
                // Delete.
                if (bSave)
                {
                    dgvPrivileges.Enabled = true;
                    btnAdd.Enabled = true;
                    PrivilegeMode = MODE.EDIT.ToString();
                }
            }
            catch (Exception Err)
            {
                LWErrorHandler.LogErrorToDB(Err, Error.SECURITY_LEVEL.ONLOGGER.ToString(), Error.LOG_TYPE.FORMS.ToString());
            }
            return bSave;
        }

        //helper method to check if privilege exists or not
        private bool CheckPrivilege(string strURValue)
        {
            string strQuery;
            try
            {
                // ExecuteScalar returns null when no row matches, which is read as the privilege
                // not existing.
                strQuery = "Select URVALUE FROM PRIVS WHERE URVALUE = " + db.BuildParameterName("URVALUE");
                DbCommand cmdCheck = db.GetSqlStringCommand(strQuery);
                db.AddInParameter(cmdCheck, "URVALUE", DbType.String, strURValue);
                if (db.ExecuteScalar(cmdCheck) != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Err)
            {
                LWErrorHandler.LogErrorToDB(Err, Error.SECURITY_LEVEL.ONLOGGER.ToString(), Error.LOG_TYPE.FORMS.ToString());
                // A failed query is reported as the privilege not existing.
                return false;
            }
        }

        //helper method to delete privilege
        private bool DeletePrivilege()
        {
            string strURValue = "";
            try
            {
                // btnDeletePrivilege_Click calls this only after checking that a row is selected.
                if (dgvPrivileges.SelectedRows.Count > 0)
                {
                    strURValue = dgvPrivileges.SelectedRows[0].Cells["URVALUE"].Value.ToString();
                }

                string strQuery = "Delete FROM PRIVS WHERE URVALUE = " + db.BuildParameterName("URVALUE");
                DbCommand cmdDelete = db.GetSqlStringCommand(strQuery);
                db.AddInParameter(cmdDelete, "URVALUE", DbType.String, strURValue);

                // Returns true when at least one row was removed.
                if (db.ExecuteNonQuery(cmdDelete) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Err)
            {
                LWErrorHandler.LogErrorToDB(Err, Error.SECURITY_LEVEL.ONLOGGER.ToString(), Error.LOG_TYPE.FORMS.ToString());
                return false;
            }
        }

        #endregion Helper Methods

        #region Event Handlers

        private void dgvPrivileges_SelectionChanged(object sender, EventArgs e)
        {
            // Also fires on programmatic changes, such as ClearSelection in Add and the
            // reselection in FillPrivilegeMasterGrid.
            DisplayPrivilegeMasterDetails();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The grid is disabled so no other row can be picked while adding. A successful Save
            // or Cancel turns it back on.
            dgvPrivileges.ClearSelection();
            PrivilegeMode = MODE.ADD.ToString();
            btnAdd.Enabled = false;
            btnDeletePrivilege.Enabled = false;
            dgvPrivileges.Enabled = false;
            txtPrivDesc.Text = "";
            txtURValue.Text = "";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Each blank field is reported in turn, with focus moved to it, before anything
            // reaches the database.
            if (txtURValue.Text.Trim().Length == 0)
            {
                MessageBox.Show(Localize.GetLocalText(0, "Privilege cannot be blank"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtURValue.Focus();
                return;
            }

            if (txtPrivDesc.Text.Trim().Length == 0)
            {
                MessageBox.Show(Localize.GetLocalText(0, "Description cannot be blank"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtPrivDesc.Focus();
                return;
            }

            // A failed save skips the refill and keeps the current mode, so the typed values
            // remain for correction.
            if (SavePrivileges())
            {
                FillPrivilegeMasterGrid();
            }

        }

        /// <summary>
        /// Returns to EDIT and re-enables the grid and Add. Delete is re-enabled only when the grid
        /// has rows.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            PrivilegeMode = MODE.EDIT.ToString();
            btnAdd.Enabled = true;
            dgvPrivileges.Enabled = true;

            if (dgvPrivileges.RowCount > 0)
            {
                dgvPrivileges.Rows[0].Selected = true;
                btnDeletePrivilege.Enabled = true;
            }
            // Reloads the text boxes from the selected row, discarding unsaved input; with an
            // empty grid the boxes keep what was typed.
            DisplayPrivilegeMasterDetails();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDeletePrivilege_Click(object sender, EventArgs e)
        {
            if (dgvPrivileges.SelectedRows.Count > 0)
            {
                // The row is deleted only after the user confirms with OK.
                if (MessageBox.Show(Localize.GetLocalText(0, "Delete privilege '" + dgvPrivileges.SelectedRows[0].Cells["URVALUE"].Value.ToString() + "'?"), MSG_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    if (DeletePrivilege())
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Selected privilege deleted"),MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The refill runs in EDIT mode and looks for the text box value, which is
                        // the deleted key, so that step reselects no row.
                        FillPrivilegeMasterGrid();
                    }
                    else
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Error while deleting the selected privilege"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show(Localize.GetLocalText(0, "No row selected"), MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void PrivilegeMaster_Load(object sender, EventArgs e)
        {
            // Captions are localized on Load, after the constructor has already filled the grid.
            RefreshGUI();
        }

        #endregion Event Handlers

        /// <summary>
        /// Sets only the captions of the form, labels, group box and buttons; the data and the mode
        /// are not touched.
        /// </summary>
        private void RefreshGUI()
        {
            //Form controls            
            this.Text = Localize.GetLocalText(3935, "Privileges"); //Privileges

            lblURvalue.Text = Localize.GetLocalText(0, "URVALUE");                  //UR Value
            lblPrivdescr.Text = Localize.GetLocalText(0, "PRIVDESCR");              //Description
            grpPrivilegeDetails.Text = Localize.GetLocalText(0,"Privilege Details");        //Privilege Details

            //buttons
            btnAdd.Text = Localize.GetLocalText(5708,"Add");
            btnSave.Text = Localize.GetLocalText(194,"Save");
            btnDeletePrivilege.Text = Localize.GetLocalText(555,"Delete");
            btnCancel.Text= Localize.GetLocalText(2,"Cancel");            
            btnClose.Text = Localize.GetLocalText(346, "Close");
        }
    }
}
