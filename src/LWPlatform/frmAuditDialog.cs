/*
 * Shows a modal dialog that asks the user for a reason when audited data changes, either for one
 * change shown in labels (pPrompt) or for several rows shown in a grid (pPromptedOnce). Every
 * constructor binds its display and then calls FillReasons, which reads three SYSMGR settings and
 * loads REASONMASTER rows into cmbReason. On Load, RefreshGUI localizes the captions, and the list
 * may be emptied depending on a setting. Commit checks for a non-empty reason and may save it
 * through ReasonMaster before setting bAuditTrailSuccess, which FormClosing turns into the final
 * DialogResult. Callers read Reason after the dialog closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace LWPlatform
{
    public partial class frmAuditDialog : Form
    {
        /// <summary>
        /// Set by FillReasons from SYSMGR. A value of -1 turns on free typing and descending order,
        /// and Load clears the list only when the previous-reasons value is 0.
        /// </summary>
        private int mintAllowPreviousReasons;
        private int mintAllowCustomReasons;
        private int mintLatestReasonAtTop;
        /// <summary>
        /// Shared scratch text that each query method overwrites before it runs.
        /// </summary>
        string strSQL;
        DataSet dsAudit = new DataSet();
        string strUserID;
        Database db;
        /// <summary>
        /// Set only by CheckConfig. Both flags are false when the object is not found or the query
        /// fails.
        /// </summary>
        bool IsAuditTrailRequired;
        bool IsAuditFromNullTransition;
        /// <summary>
        /// Single-change mode. Convert.ToString turns a null old or new value into an empty label.
        /// Any exception is logged and not rethrown, so the caller still gets a form, possibly
        /// without reasons.
        /// </summary>
        public frmAuditDialog(string ItemName, string ObjectType, object OldValue, object NewValue, string ObjectID, string UserInitial)
        {
            try
            {
                InitializeComponent();
                pPrompt.Visible = true;
                pPromptedOnce.Visible = false;
                lblItemName.Text = ItemName;
                lblObjectType.Text = ObjectType;
                lblObjectID.Text = ObjectID;
                lblOldValue.Text = Convert.ToString(OldValue);
                lblNewValue.Text = Convert.ToString(NewValue);
                strUserID = UserInitial;
                FillReasons();
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Multi-change mode. Property must contain every column named below, because a missing
        /// name makes the column lookup throw. The catch then skips the remaining steps, including
        /// FillReasons.
        /// </summary>
        public frmAuditDialog(string ObjectType, DataTable Property, string UserInitial)
        {
            try
            {
                InitializeComponent();
                pPrompt.Visible = false;
                pPromptedOnce.Visible = true;
                dtgPromptOnces.DataSource = Property;
                dtgPromptOnces.ColumnHeadersVisible = true;
                dtgPromptOnces.Columns["Reason"].Visible = false;
                dtgPromptOnces.Columns["Property Type"].Visible = false;
                dtgPromptOnces.Columns["Object Type"].Visible = false;
                dtgPromptOnces.Columns["Usr ID"].Visible = false;
                dtgPromptOnces.Columns["Object ID"].Visible = false;
                dtgPromptOnces.Columns["Audit Type"].Visible = false;
                dtgPromptOnces.Columns["Property Name"].Width = 125;
                dtgPromptOnces.Columns["Old Value"].Width = 200;
                dtgPromptOnces.Columns["New Value"].Width = 200;
                strUserID = UserInitial;
                FillReasons();
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Same grid setup as the previous constructor. LoadI18NStrings runs last because it
        /// renames the columns that the lines above look up by their original names.
        /// </summary>
        public frmAuditDialog(DataTable Property, string UserInitial)
        {
            try
            {
                InitializeComponent();
                pPrompt.Visible = false;
                pPromptedOnce.Visible = true;
                dtgPromptOnces.DataSource = Property;
                dtgPromptOnces.ColumnHeadersVisible = true;
                dtgPromptOnces.Columns["Reason"].Visible = false;
                dtgPromptOnces.Columns["Property Type"].Visible = false;
                dtgPromptOnces.Columns["Object Type"].Visible = false;
                dtgPromptOnces.Columns["Usr ID"].Visible = false;
                dtgPromptOnces.Columns["Object ID"].Visible = false;
                dtgPromptOnces.Columns["Audit Type"].Visible = false;
                dtgPromptOnces.Columns["Property Name"].Width = 125;
                dtgPromptOnces.Columns["Old Value"].Width = 200;
                dtgPromptOnces.Columns["New Value"].Width = 200;
                strUserID = UserInitial;
                FillReasons();
                LoadI18NStrings();
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Sets each column's Name to localized text, matching on the trimmed current name. Columns
        /// not listed in the switch keep their names.
        /// </summary>
        private void LoadI18NStrings()
        {
            try
            {
                foreach (DataGridViewColumn col in dtgPromptOnces.Columns)
                {
                    switch (col.Name.Trim())
                    {
                        case "Reason": col.Name = Localize.GetLocalText(648, "Reason"); break;
                        case "Property Type": col.Name = Localize.GetLocalText(0, "Property Type"); break;
                        case "Object Type": col.Name = Localize.GetLocalText(0, "Object Type"); break;
                        case "Usr ID": col.Name = Localize.GetLocalText(0, "Usr ID"); break;
                        case "Object ID": col.Name = Localize.GetLocalText(0, "Object ID"); break;
                        case "Audit Type": col.Name = Localize.GetLocalText(0, "Audit Type"); break;
                        case "Property Name": col.Name = Localize.GetLocalText(0, "Property Name"); break;
                        case "Old Value": col.Name = Localize.GetLocalText(0, "Old Value"); break;
                        case "New Value": col.Name = Localize.GetLocalText(644, "New Value"); break;
                    }
                }
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Derives the object name from the text after the last '|'. For example, "Plant|Sample"
        /// gives "Sample". The result is used to read the audit flags from LWObjects.
        /// </summary>
        private void CheckConfig(string sObjectType)
        {
            try
            {
                string sObjName;
                // The test is > 0 rather than >= 0, so a leading '|' (index 0) leaves the whole
                // string, bar included, as the name.
                if ((sObjectType.LastIndexOf('|')) > 0)
                {
                    sObjName = sObjectType.Substring(sObjectType.LastIndexOf('|') + 1);
                }
                else
                {
                    sObjName = sObjectType;
                }
                // Doubling single quotes keeps a name such as O'Neil inside the SQL literal.
                strSQL = "Select Is_Audit_Trail_Required,Object_Name,Is_Audit_From_Null_Transaction from LWObjects where Object_Name='" + sObjName.Trim().Replace("'", "''") + "'";
                db = LogonInfo.CreateDatabase();
                dsAudit = db.ExecuteDataSet(CommandType.Text, strSQL);
                using (dsAudit)
                {
                    if (dsAudit.Tables[0].Rows.Count > 0)
                    {
                        // Only the value 1 counts as enabled. Any other integer, for example -1,
                        // gives false.
                        IsAuditTrailRequired = (Convert.ToInt32(dsAudit.Tables[0].Rows[0]["Is_Audit_Trail_Required"]) == 1) ? true : false;
                        IsAuditFromNullTransition = (Convert.ToInt32(dsAudit.Tables[0].Rows[0]["Is_Audit_From_Null_Transaction"]) == 1) ? true : false;
                    }
                    else
                    {
                        IsAuditTrailRequired = false;
                        IsAuditFromNullTransition = false;
                    }
                }
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Returns the combo text as typed or selected, untrimmed. Commit only checked that the
        /// trimmed text is non-empty.
        /// </summary>
        public string Reason
        {
            get { return cmbReason.Text; }
        }

        /// <summary>
        /// Returns the setting's integer value, or 0 when the option has no row, is null or DBNull,
        /// or the query fails.
        /// </summary>
        private int GetAuditReasonSetting(string strAuditReason)
        {
            int intResult = 0;//initially set to "No"
            try
            {
                strSQL = "SELECT SYSMGRBVAL FROM SYSMGR WHERE  SYSMGROPT = '" + strAuditReason.Replace("'", "''") + "'";
                db = LogonInfo.CreateDatabase();
                object settingValue = db.ExecuteScalar(CommandType.Text, strSQL);
                if ((settingValue != DBNull.Value) && (settingValue != null))
                {
                    intResult = Convert.ToInt32(settingValue);
                }
            }
            catch (Exception e)
            {
                //Loging goes here

                LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
            return intResult;
        }

        private void FillReasons()
        {
            DataSet dsReasons = new DataSet();
            Database localdb = null;
            try
            {
                //Get setting for combobox behaviour                
                //Allow previous reasons
                mintAllowPreviousReasons = GetAuditReasonSetting("ALLOW_PREVIOUS_REASON");

                //Allow Custom reasons
                mintAllowCustomReasons = GetAuditReasonSetting("ALLOW_CUSTOM_REASON");

                //Latest Reason at the Top                
                mintLatestReasonAtTop = GetAuditReasonSetting("AUDIT_REASON_LATEST_AT_TOP");

                // DropDown allows a typed reason that is not in the list. DropDownList restricts
                // the choice to the loaded items.
                if (mintAllowCustomReasons == -1)
                {
                    cmbReason.DropDownStyle = ComboBoxStyle.DropDown;
                }
                else
                {
                    cmbReason.DropDownStyle = ComboBoxStyle.DropDownList;
                }


                // With " DESC" the highest REASONORDER comes first. Otherwise the order is
                // ascending.
                string strLatestReasonAtTop = string.Empty;
                if (mintLatestReasonAtTop == -1)
                {
                    strLatestReasonAtTop = " DESC";
                }


                //Fill up previous reasons               
                strSQL = "SELECT REASONDESC FROM REASONMASTER ORDER BY REASONORDER" + strLatestReasonAtTop;
                // A blank first entry means the initial selection is empty, so the user must pick
                // or type a reason before commit accepts it.
                cmbReason.Items.Add("");

                localdb = LogonInfo.CreateDatabase();

                dsReasons = localdb.ExecuteDataSet(CommandType.Text, strSQL);

                using (dsReasons)
                {
                    foreach (DataRow dr in dsReasons.Tables[0].Rows)
                    {
                        // Only the first column (REASONDESC) of each row is added.
                        cmbReason.Items.Add(dr.ItemArray[0].ToString());
                    }
                }
                // Always true because of the blank item, so index 0 (the blank) is selected.
                if (cmbReason.Items.Count > 0)
                {
                    cmbReason.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Runs after the constructor, so the settings read by FillReasons are already available
        /// here.
        /// </summary>
        private void AuditDialog_Load(object sender, EventArgs e)
        {
            try
            {
                this.RefreshGUI();
                // Clearing removes the blank item too. Under DropDownList this leaves nothing to
                // choose, which commit reports as a configuration problem.
                if (mintAllowPreviousReasons == 0)
                {
                    cmbReason.Items.Clear();
                }
                // AuditTrailCancelButtonVisible must be set before the dialog is shown, since it
                // is read only here.
                btnCancel.Visible =AuditTrailCancelButtonVisible;
                cmbReason.Select();
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        private void RefreshGUI()
        {
            try
            {
                this.Text = Localize.GetLocalText(0, "AuditTrail");                
                lblObject.Text = Localize.GetLocalText(0, "Object ID");  
                lblChangedItem.Text = Localize.GetLocalText(0, "Changed Item Name");  
                lblOldVal.Text = Localize.GetLocalText(0, "Old Value");  
                lblObjectTyp.Text = Localize.GetLocalText(0, "Object Type");  
                lblNewVal.Text = Localize.GetLocalText(644, "New Value");  

                lblAuditReason.Text = Localize.GetLocalText(0, "Audit Reason");  


                btnCummit.Text = Localize.GetLocalText(3, "OK");  
                btnCancel.Text = Localize.GetLocalText(2, "Cancel");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// On an empty reason it shows a message and keeps the dialog open. Otherwise it may store
        /// the reason and closes with OK.
        /// </summary>
        private void btnCummit_Click(object sender, EventArgs e)
        {
            try
            {
                Database localdb = null;

                //If string.empty (validation)
                if (string.IsNullOrEmpty(cmbReason.Text.Trim()))
                {
                    // The list style with no items means no reason can ever be entered, so the
                    // configuration message is shown instead of the usual prompt.
                    if ((cmbReason.DropDownStyle == ComboBoxStyle.DropDownList) && (cmbReason.Items.Count < 1))
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Review audittrail config window and verify if required configuration is enabled."), Localize.GetLocalText(1018, "Audit Trail"));
                    }
                    else
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "Please select or enter reason."), Localize.GetLocalText(1018, "Audit Trail"));
                    }
                    return;
                }

                //Add reason to the master                
                localdb = LogonInfo.CreateDatabase();
                theReasonMaster = new ReasonMaster(localdb);

                // Both ALLOW_CUSTOM_REASON and SAVE_CUSTOM_REASON must be non-zero, as read
                // through ReasonMaster. Only then is the trimmed reason added to the master list.
                if ((theReasonMaster.GetReasonSetting("ALLOW_CUSTOM_REASON") != 0) && (theReasonMaster.GetReasonSetting("SAVE_CUSTOM_REASON") != 0))
                {
                    theReasonMaster.AddReason(cmbReason.Text.Trim());
                }
                // Set before DialogResult, because assigning DialogResult starts closing and
                // FormClosing reads this flag. If an exception occurs earlier, the flag stays
                // false and the form stays open.
                bAuditTrailSuccess = true;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Clears the flag so FormClosing reports Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            bAuditTrailSuccess = false;
            this.DialogResult = DialogResult.Cancel;
        }

        private bool bAuditTrailSuccess = false;
        /// <summary>
        /// Defaults to true through its backing field below.
        /// </summary>
        public bool AuditTrailCancelButtonVisible
        {
            get
            {
                return bAuditTrailCancelButtonVisible;
            }
            set
            {
                bAuditTrailCancelButtonVisible = value;
            }
        }
        private bool bAuditTrailCancelButtonVisible = true;
        /// <summary>
        /// Makes the outcome depend only on the flag. A commit yields OK, while the title-bar close
        /// or any other close yields Cancel.
        /// </summary>
        private void frmAuditDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bAuditTrailSuccess)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
        ReasonMaster theReasonMaster;
    }
}
