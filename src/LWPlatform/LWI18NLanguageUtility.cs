/*
 * Windows form that creates, copies, edits, exports and imports translation languages stored in
 * the I18NLanguages and I18NLocalStrings tables. The constructor fixes one UTILITYMODE and keeps
 * it as text; the load handler, the combo handlers, btnAdd_Click and SaveTranslation read it back
 * to pick their branch. The load handler fills the combos and proposes the working language ID in
 * Count. btnAdd_Click then does one of two things: it loads reference and target strings into the
 * dataset exposed as GridData and hides the form, or it runs an Excel export or import on a
 * BackgroundWorker whose completion handler hides it. SaveTranslation writes grid rows back under
 * a given language ID inside one transaction.
 */
#region Namespaces

using System;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

#endregion Namespaces

namespace LWPlatform
{
    public partial class LWI18NLanguageUtility : Form
    {
        #region Members

        /// <summary>
        /// Enterprise Library database handle created once in the constructor from LogonInfo. Every
        /// query, insert and delete in this form goes through it, including those on the worker
        /// threads.
        /// </summary>
        Database db;
        /// <summary>
        /// Chosen by the caller at construction; the constructor stores the member name in
        /// FormMode, and the handlers parse it back with Enum.Parse.
        /// </summary>
        public enum UTILITYMODE
        {
            NEWLANGUAGE,
            EXISTINGLANGUAGE,
            EDITLANGUAGE,
            EXPORTLANGUAGE,
            IMPORTLANGUAGE
        }
        /// <summary>
        /// Holds the latest query result. The load handler nulls it in its finally block after
        /// binding the combos, and SelectRecords replaces it with the StrID, LocalText,
        /// EditLocalText rows that GridData hands out.
        /// </summary>
        DataSet dsDBInfo = new DataSet();
        /// <summary>
        /// Mode name as text. cmbDefaultLang_SelectedIndexChanged compares it with UTILITYMODE
        /// member names through ToString, so it must hold the exact member name set by the
        /// constructor.
        /// </summary>
        string FormMode = "";
        string langName = "";
        string defaultlangName = "";

        /// <summary>
        /// Working language ID. SetLanguageCount sets it to the next free ID for new, copied or
        /// imported languages. In edit mode it is the selected ID plus 1000 for IDs under 100 (7
        /// becomes 1007), or the ID itself otherwise. btnAdd_Click copies it into LangID.
        /// </summary>
        private int Count;
        /// <summary>
        /// Progress bookkeeping for SaveTranslation: the value reported is the loop index, and a
        /// report is sent only when it exceeds the highest value already sent on this form
        /// instance.
        /// </summary>
        private int percentComplete;
        private int highestPercentageReached;
        private int langID;

        #endregion Members

        #region Properties
        /// <summary>
        /// Exposes the first table of dsDBInfo once SelectRecords has filled it in btnAdd_Click. It
        /// returns null right after loading, because the load handler nulls dsDBInfo. The table's
        /// columns are StrID, LocalText and EditLocalText in that order, the order SaveTranslation
        /// reads by index.
        /// </summary>
        public DataTable GridData
        {
            get
            {
                if (dsDBInfo == null)
                {
                    return null;
                }
                return dsDBInfo.Tables[0];
            }
        }

        /// <summary>
        /// Set from Count in btnAdd_Click's finally block. For the new, copy and edit modes this
        /// happens only when loading succeeded; for export and import it happens on every click.
        /// </summary>
        public int LangID
        {
            get { return langID; }
            set { langID = value; }
        }

        public string LangName
        {
            get { return langName; }
            set { langName = value; }
        }

        public string DefaultlangName
        {
            get { return defaultlangName; }
            set { defaultlangName = value; }
        }
        #endregion Properrties

        #region Constructor

        /// <summary>
        /// InitializeComponent runs first so the controls exist before the load handler touches
        /// them; no try block surrounds the database creation, so an exception from
        /// LogonInfo.CreateDatabase reaches the code constructing the form.
        /// </summary>
        public LWI18NLanguageUtility(UTILITYMODE Mode)
        {
            this.InitializeComponent();

            this.FormMode = Mode.ToString();
            db = LogonInfo.CreateDatabase();

        }

        #endregion Constructor

        #region Form Load Event

        /// <summary>
        /// Labels are localized first by RefreshGUI so that the mode-specific captions set below
        /// replace its generic Add text rather than being overwritten by it.
        /// </summary>
        private void LWI18NLanguageUtility_Load(object sender, EventArgs e)
        {
            RefreshGUI();
            // Reset before the mode branch; edit mode sets it again from the selected language,
            // while export leaves it at zero.
            Count = 0;
            try
            {
                // FormMode is set only in the constructor from a UTILITYMODE member, so parsing it
                // back lands in exactly one case below.
                UTILITYMODE mode = (UTILITYMODE)Enum.Parse(typeof(UTILITYMODE), this.FormMode);
                String strQuery;
                switch (mode)
                {
                    case UTILITYMODE.EXISTINGLANGUAGE:
                        this.Text = Localize.GetLocalText(0, "I18N : Edit from existing Language");
                        // The display column is built in SQL. On SQL Server a language named
                        // English with ID 1 shows as English(1); on other databases the nested
                        // CONCAT/TO_CHAR form yields English (1), with a space.
                        if (String.Equals(LogonInfo.DatabaseType.ToString().ToUpper().Trim(), "SQLSERVER"))
                        {
                            strQuery = "SELECT LangID,LangName + '(' + CONVERT(VARCHAR,LangID) + ')' AS LangName FROM I18NLanguages WHERE LangID<100 Order by LangID";
                        }
                        else
                        {
                            strQuery = "SELECT LangID,CONCAT(LangName , CONCAT(CONCAT(' (' , TO_CHAR(LangID)),')'))  AS LangName FROM I18NLanguages WHERE LangID<100 Order by LangID";
                        }
                        dsDBInfo = FillDataset(strQuery);
                        // Only reference languages with IDs under 100 are offered. Binding the
                        // DataSource raises SelectedIndexChanged, and in this mode that handler
                        // already recomputes Count and clears the name and description.
                        if (dsDBInfo != null && dsDBInfo.Tables[0].Rows.Count > 0)
                        {
                            cmbDefaultLang.DataSource = dsDBInfo.Tables[0];
                            cmbDefaultLang.DisplayMember = dsDBInfo.Tables[0].Columns[1].ToString();
                            cmbDefaultLang.ValueMember = dsDBInfo.Tables[0].Columns[0].ToString();
                            // The first txtLangId assignment is replaced two lines later by the
                            // next free ID from SetLanguageCount, so the box shows the ID the new
                            // language will get rather than the reference one.
                            this.txtLangId.Text = cmbDefaultLang.SelectedValue.ToString();
                            SetLanguageCount();
                            this.txtLangId.Text = Count.ToString();
                        }
                        break;
                    // Edit mode swaps the name text box for cmbLang, which holds the language
                    // whose strings are edited; cmbDefaultLang lists the languages to translate
                    // from.
                    case UTILITYMODE.EDITLANGUAGE:
                        cmbLang.Visible = true;
                        txtLangName.Visible = false;
                        this.btnAdd.Text = Localize.GetLocalText(0546, "&Edit");
                        this.Text = Localize.GetLocalText(0, "I18N : Edit Language");
                        if (String.Equals(LogonInfo.DatabaseType.ToString().ToUpper().Trim(), "SQLSERVER"))
                        {
                            // Without the LangID<100 filter, both combos list every language,
                            // including IDs of 100 and above.
                            strQuery = "SELECT LangID,LangName + '(' + CONVERT(VARCHAR,LangID) + ')' AS LangName FROM I18NLanguages Order by LangID";
                        }
                        else
                        {
                            strQuery = "SELECT LangID,CONCAT(LangName , CONCAT(CONCAT(' (' , TO_CHAR(LangID)),')'))  AS LangName FROM I18NLanguages Order by LangID";
                        }
                        dsDBInfo = FillDataset(strQuery);
                        if (dsDBInfo != null && dsDBInfo.Tables[0].Rows.Count > 0)
                        {
                            // A second query gives cmbLang its own DataTable. Two controls bound
                            // to the same table share one CurrencyManager, so their selections
                            // would move together.
                            DataSet dsLanguage = new DataSet();
                            dsLanguage = FillDataset(strQuery);
                            cmbDefaultLang.DataSource = dsDBInfo.Tables[0];
                            cmbDefaultLang.DisplayMember = dsDBInfo.Tables[0].Columns[1].ToString();
                            cmbDefaultLang.ValueMember = dsDBInfo.Tables[0].Columns[0].ToString();
                            cmbLang.DataSource = dsLanguage.Tables[0];
                            cmbLang.DisplayMember = dsLanguage.Tables[0].Columns[1].ToString();
                            cmbLang.ValueMember = dsLanguage.Tables[0].Columns[0].ToString();
                            // Same rule as cmbLang_SelectedIndexChanged: selecting ID 7 sets Count
                            // to 1007, while selecting 150 keeps 150. The handler applies it again
                            // on every later selection.
                            if (Convert.ToInt32(cmbLang.SelectedValue.ToString()) < 100)
                            {
                                Count = 1000 + Convert.ToInt32(cmbLang.SelectedValue.ToString());
                            }
                            else
                            {
                                Count = Convert.ToInt32(cmbLang.SelectedValue.ToString());
                            }
                            this.txtLangId.Text = cmbLang.SelectedValue.ToString();
                            // In edit mode the name and description boxes only display the
                            // selected language's values, which cmbLang_SelectedIndexChanged reads
                            // from the table.
                            this.txtLangDescription.ReadOnly = true;
                            this.txtLangName.ReadOnly = true;
                            this.btnAdd.Enabled = true;
                        }
                        break;
                    case UTILITYMODE.NEWLANGUAGE:
                        this.Text = Localize.GetLocalText(0, "I18N : New Language");
                        if (String.Equals(LogonInfo.DatabaseType.ToString().ToUpper().Trim(), "SQLSERVER"))
                        {
                            strQuery = "SELECT LangID,LangName + '(' + CONVERT(VARCHAR,LangID) + ')' AS LangName FROM I18NLanguages WHERE LangID<100 Order by LangID";
                        }
                        else
                        {
                            strQuery = "SELECT LangID,CONCAT(LangName , CONCAT(CONCAT(' (' , TO_CHAR(LangID)),')'))  AS LangName FROM I18NLanguages WHERE LangID<100 Order by LangID";
                        }
                        dsDBInfo = FillDataset(strQuery);
                        if (dsDBInfo != null && dsDBInfo.Tables[0].Rows.Count > 0)
                        {
                            cmbDefaultLang.DataSource = dsDBInfo.Tables[0];
                            cmbDefaultLang.DisplayMember = dsDBInfo.Tables[0].Columns[1].ToString();
                            cmbDefaultLang.ValueMember = dsDBInfo.Tables[0].Columns[0].ToString();
                            this.txtLangId.Text = cmbDefaultLang.SelectedValue.ToString();
                            SetLanguageCount();
                            this.txtLangId.Text = Count.ToString();
                        }
                        break;
                    // Export lists the plain LangName without the ID suffix, so btnAdd_Click can
                    // use it as the default file name in the save dialog.
                    case UTILITYMODE.EXPORTLANGUAGE:
                        lblDefaultLang.Visible = false;
                        cmbDefaultLang.Visible = false;
                        cmbLang.Visible = true;
                        txtLangName.Visible = false;
                        this.btnAdd.Text = Localize.GetLocalText(0, "&Export");
                        this.Text = Localize.GetLocalText(0, "I18N : Export Language");
                        strQuery = "SELECT LangID,LangName FROM I18NLanguages Order by LangID";
                        dsDBInfo = FillDataset(strQuery);
                        if (dsDBInfo != null && dsDBInfo.Tables[0].Rows.Count > 0)
                        {
                            cmbLang.DataSource = dsDBInfo.Tables[0];
                            cmbLang.DisplayMember = dsDBInfo.Tables[0].Columns[1].ToString();
                            cmbLang.ValueMember = dsDBInfo.Tables[0].Columns[0].ToString();
                            this.txtLangId.Text = cmbLang.SelectedValue.ToString();
                            this.txtLangDescription.ReadOnly = true;
                            this.txtLangName.ReadOnly = true;
                        }
                        cmbLang.Focus();
                        this.btnAdd.Enabled = true;
                        break;
                    // Import shows no combos. The new language gets the next free ID, and Add
                    // stays disabled until txtLangName_LostFocus finds the typed name unused.
                    case UTILITYMODE.IMPORTLANGUAGE:
                        this.Text = Localize.GetLocalText(0, "I18N : Import Language");
                        cmbLang.Visible = false;
                        lblDefaultLang.Visible = false;
                        cmbDefaultLang.Visible = false;
                        txtLangName.Visible = true;
                        txtLangDescription.ReadOnly = false;
                        this.btnAdd.Text = Localize.GetLocalText(0, "&Import");
                        btnAdd.Enabled = false;
                        SetLanguageCount();
                        this.txtLangId.Text = Count.ToString();
                        txtLangName.Focus();
                        break;
                }
            }
            catch (Exception exc)
            {
                // Load failures are only logged; the form still opens with whatever controls were
                // set before the exception.
                LWErrorHandler.LogErrorToDB(exc, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
            }
            finally
            {
                // Cleared so GridData returns null until btnAdd_Click refills the dataset; the
                // combos keep their own references to the tables bound above.
                this.dsDBInfo = null;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// In new and copy modes, picking another reference language restarts the entry: the next
        /// free ID is read again and the name and description are cleared. In other modes it only
        /// enables Add.
        /// </summary>
        private void cmbDefaultLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (UTILITYMODE.NEWLANGUAGE.ToString() == this.FormMode || UTILITYMODE.EXISTINGLANGUAGE.ToString() == this.FormMode)
            {
                SetLanguageCount();
                this.txtLangId.Text = Count.ToString();
                txtLangName.Text = "";
                txtLangDescription.Text = "";
            }
            else
            {
                this.btnAdd.Enabled = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Removes the language picked in cmbDefaultLang together with its strings; the designer
        /// creates this button hidden.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                String strQuery = "";
                DbConnection dbConn = db.CreateConnection();
                DbTransaction dbTran = null;
                try
                {
                    dbConn.Open();
                    dbTran = dbConn.BeginTransaction();
                    // Strings and the language row are both removed by the selected ID.
                    // Both deletes run in one transaction, so a failure in either rolls back both.
                    strQuery = "Delete from I18NLocalStrings where LangID =" + cmbDefaultLang.SelectedValue.ToString();
                    db.ExecuteNonQuery(dbTran, CommandType.Text, strQuery);
                    strQuery = "Delete from I18NLanguages where LangID=?";
                    DbCommand deleteCommand = db.GetSqlStringCommand(strQuery);
                    deleteCommand.Parameters.Add(new OleDbParameter("LangID", cmbDefaultLang.SelectedValue.ToString()));
                    db.ExecuteNonQuery(deleteCommand, dbTran);
                    dbTran.Commit();
                    MessageBox.Show(Localize.GetLocalText(0, "Successfully Deleted"), Localize.GetLocalText(0, "I18N"));

                }
                catch (Exception dbError)
                {
                    // Rollback is guarded because the exception can come from Open or
                    // BeginTransaction, before any transaction exists.
                    if (dbTran != null)
                    {
                        dbTran.Rollback();
                    }
                    MessageBox.Show(Localize.GetLocalText(0, "Error in delete"), Localize.GetLocalText(0, "I18N"));
                    LWErrorHandler.LogErrorToDB(dbError, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
                }
                finally
                {
                    if (dbTran != null)
                    {
                        dbTran = null;
                    }
                    // The connection is closed whether the deletes succeeded or not, and the combo
                    // text is reset in every case.
                    if (dbConn.State == ConnectionState.Open)
                    {
                        dbConn.Close();
                    }
                    dbConn = null;
                    cmbDefaultLang.Text = "";
                }
            }
            catch (Exception exc)
            {
                LWErrorHandler.LogErrorToDB(exc, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
            }
        }

        /// <summary>
        /// Checks the typed name against stored languages each time the box loses focus. A match
        /// disables Add and puts focus back; no match enables Add, which is how import mode first
        /// enables the button.
        /// </summary>
        private void txtLangName_LostFocus(object sender, EventArgs e)
        {
            try
            {
                String strQuery = "select LangName from I18NLanguages where LangName=?";
                DbCommand command = db.GetSqlStringCommand(strQuery);
                command.Parameters.Add(new OleDbParameter("LangName", txtLangName.Text.Trim()));
                object existingLanguageName = db.ExecuteScalar(command);
                // ExecuteScalar returns null when no row matches; Convert.ToString turns a DBNull
                // value into an empty string, so both cases count as an unused name.
                if (existingLanguageName != null && !String.IsNullOrEmpty(Convert.ToString(existingLanguageName)))
                {
                    MessageBox.Show(Localize.GetLocalText(0, "This language name is currently in use. Please rename."), Localize.GetLocalText(0, "I18N"));
                    this.btnAdd.Enabled = false;
                    txtLangName.Focus();
                }
                else
                {
                    this.btnAdd.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                LWErrorHandler.LogErrorToDB(exc, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
            }
        }

        /// <summary>
        /// Keeps the ID, name and description boxes in step with cmbLang in edit and export modes;
        /// in any other mode a change disables Add.
        /// </summary>
        private void cmbLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UTILITYMODE mode = (UTILITYMODE)Enum.Parse(typeof(UTILITYMODE), this.FormMode);
                String strQuery = "";
                switch (mode)
                {
                    case UTILITYMODE.EDITLANGUAGE:
                        this.txtLangId.Text = cmbLang.SelectedValue.ToString();
                        // While the DataSource is bound before ValueMember is set, SelectedValue
                        // is the DataRowView itself, whose ToString is the type name. That case is
                        // skipped so no lookup or Convert.ToInt32 runs on it.
                        if (cmbLang.SelectedValue.ToString() != "System.Data.DataRowView")
                        {
                            strQuery = "select LangID,LangName,LangDescription from I18NLanguages where LangID='" + txtLangId.Text.Trim() + "'";
                            dsDBInfo = FillDataset(strQuery);
                            if (dsDBInfo != null && dsDBInfo.Tables[0].Rows.Count > 0)
                            {
                                txtLangName.Text = dsDBInfo.Tables[0].Rows[0]["LangName"].ToString();
                                txtLangDescription.Text = dsDBInfo.Tables[0].Rows[0]["LangDescription"].ToString();
                            }
                            // Edit target: IDs under 100 map to 1000 plus the ID, so selecting 3
                            // makes Count 1003 and the strings are saved under 1003 rather than 3.
                            // IDs of 100 and above are edited under their own ID.
                            if (Convert.ToInt32(cmbLang.SelectedValue.ToString()) < 100)
                            {
                                Count = 1000 + Convert.ToInt32(cmbLang.SelectedValue.ToString());
                            }
                            else
                            {
                                Count = Convert.ToInt32(cmbLang.SelectedValue.ToString());
                            }
                        }
                        // Add is enabled after every selection in edit mode, including the
                        // bind-time call skipped by the DataRowView check.
                        this.btnAdd.Enabled = true;
                        break;

                    case UTILITYMODE.EXPORTLANGUAGE:
                        this.txtLangId.Text = cmbLang.SelectedValue.ToString();
                        if (cmbLang.SelectedValue.ToString() != "System.Data.DataRowView")
                        {
                            // The name filled here is also what the export worker writes into the
                            // sheet heading.
                            strQuery = "select LangID,LangName,LangDescription from I18NLanguages where LangID='" + txtLangId.Text.Trim() + "'";
                            dsDBInfo = FillDataset(strQuery);
                            if (dsDBInfo != null && dsDBInfo.Tables[0].Rows.Count > 0)
                            {
                                txtLangName.Text = dsDBInfo.Tables[0].Rows[0]["LangName"].ToString();
                                txtLangDescription.Text = dsDBInfo.Tables[0].Rows[0]["LangDescription"].ToString();
                            }
                        }
                        this.btnAdd.Enabled = true;
                        break;
                    default:
                        // In the remaining modes cmbLang is hidden, so a change here only disables
                        // Add.
                        this.btnAdd.Enabled = false;
                        break;
                }
            }
            catch (Exception exc)
            {
                LWErrorHandler.LogErrorToDB(exc, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
            }
        }

        /// <summary>
        /// Runs the action for the current mode. New, copy and edit load the strings to translate
        /// into dsDBInfo and hide the form on success. Export and import hand the work to a
        /// BackgroundWorker and return at once, leaving the completion handler to restore the
        /// cursor and hide the form.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            String strDatabase = LogonInfo.DatabaseType.ToString().ToUpper().Trim();
            this.dsDBInfo = null;
            StringBuilder cmdText = new StringBuilder();
            bool succeeded = false;
            try
            {
                UTILITYMODE mode = (UTILITYMODE)Enum.Parse(typeof(UTILITYMODE), this.FormMode);
                switch (mode)
                {
                    case UTILITYMODE.NEWLANGUAGE:
                        this.Cursor = Cursors.WaitCursor;
                        // A failed check returns before anything is written. The finally block
                        // still runs and restores the cursor, but because succeeded stays false it
                        // neither sets LangID nor hides the form.
                        if (!ValidateInput())
                        {
                            return;
                        }
                        cmdText.Length = 0;
                        // The language row is inserted with the ID in Count before the strings are
                        // loaded, outside any transaction, so it is stored from this point on.
                        cmdText.Append("Insert into I18NLanguages (LangID,LangName,LangDescription) values (?,?,?)");
                        ExecuteLanguageInsert(cmdText.ToString());
                        cmdText.Length = 0;
                        // New languages start blank: EditLocalText is an empty string for every
                        // reference string, so SaveTranslation's EditLocalText <> '' filter keeps
                        // only strings the user typed.
                        cmdText.Append(string.Format("select StrID,LocalText,'' as EditLocalText from I18NLocalStrings where LangID ='{0}' Order by StrID", cmbDefaultLang.SelectedValue.ToString()));
                        SelectRecords(cmdText);
                        succeeded = true;
                        break;
                    case UTILITYMODE.EXISTINGLANGUAGE:
                        this.Cursor = Cursors.WaitCursor;

                        if (!ValidateInput())
                        {
                            return;
                        }
                        cmdText.Length = 0;
                        cmdText.Append("Insert into I18NLanguages (LangID,LangName,LangDescription) values (?,?,?)");
                        ExecuteLanguageInsert(cmdText.ToString());
                        cmdText.Length = 0;
                        // Copy mode pre-fills EditLocalText with the reference text, so every
                        // copied string passes SaveTranslation's filter unless the user empties
                        // it.
                        cmdText.Append(string.Format("select StrID,LocalText,LocalText as EditLocalText from I18NLocalStrings where LangID ='{0}' Order by StrID", cmbDefaultLang.SelectedValue.ToString()));
                        SelectRecords(cmdText);
                        succeeded = true;
                        break;
                    case UTILITYMODE.EDITLANGUAGE:
                        this.Cursor = Cursors.WaitCursor;
                        cmdText.Length = 0;
                        // The first half of the UNION returns reference strings that already have
                        // text under the working ID in Count. The second half joins reference
                        // strings to the selected language for StrIDs with no row under Count.
                        // Example: reference 1, selected 7, Count 1007; StrID 5 stored under 1007
                        // comes from 1007, while StrID 6 stored only under 7 comes from 7.
                        cmdText.Append("SELECT DEFI18NLOCALSTRINGS.STRID,DEFI18NLOCALSTRINGS.LOCALTEXT ");
                        cmdText.Append(" AS LocalText,EDITI18NLOCALSTRINGS.LOCALTEXT AS EditLocalText FROM I18NLOCALSTRINGS ");
                        cmdText.Append(" DEFI18NLOCALSTRINGS LEFT OUTER JOIN I18NLOCALSTRINGS EDITI18NLOCALSTRINGS ");
                        cmdText.Append(" ON DEFI18NLOCALSTRINGS.STRID = EDITI18NLOCALSTRINGS.STRID ");
                        cmdText.Append(" WHERE DEFI18NLOCALSTRINGS.LANGID= " + cmbDefaultLang.SelectedValue.ToString());
                        cmdText.Append(" AND EDITI18NLOCALSTRINGS.LANGID= " + Count.ToString());
                        cmdText.Append(" UNION ");
                        cmdText.Append(" SELECT DEFI18NLOCALSTRINGS.STRID,DEFI18NLOCALSTRINGS.LOCALTEXT ");
                        cmdText.Append(" AS LocalText,EDITI18NLOCALSTRINGS.LOCALTEXT AS EditLocalText FROM I18NLOCALSTRINGS ");
                        cmdText.Append(" DEFI18NLOCALSTRINGS,I18NLOCALSTRINGS EDITI18NLOCALSTRINGS ");
                        cmdText.Append(" WHERE DEFI18NLOCALSTRINGS.STRID = EDITI18NLOCALSTRINGS.STRID AND DEFI18NLOCALSTRINGS.LANGID=" + cmbDefaultLang.SelectedValue.ToString());
                        // When the selected ID is 100 or more, Count equals it, so the NOT IN
                        // removes every StrID from the second half and all rows come from the
                        // first.
                        cmdText.Append(" AND EDITI18NLOCALSTRINGS.LANGID= " + cmbLang.SelectedValue.ToString());
                        cmdText.Append(" AND EDITI18NLOCALSTRINGS.STRID NOT IN (SELECT I18NLOCALSTRINGS.STRID FROM I18NLOCALSTRINGS WHERE ");
                        cmdText.Append(" I18NLOCALSTRINGS.LANGID= " + Count.ToString() + ")");
                        cmdText.Append(" ORDER BY STRID ");
                        SelectRecords(cmdText);
                        succeeded = true;
                        break;
                    case UTILITYMODE.EXPORTLANGUAGE:
                        String strFile = "";
                        // ask for the xls file to save to
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        // The default file name is the LangName column of the selected row, the
                        // plain name loaded by the export query.
                        saveFileDialog.FileName = ((DataRowView)cmbLang.Items[cmbLang.SelectedIndex])[1].ToString();
                        saveFileDialog.Filter = "xls files (*.xls)|*.xls";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            strFile = saveFileDialog.FileName;
                            // Any file already at the chosen path is deleted first, so the
                            // worker's SaveAs creates it new.
                            if (System.IO.File.Exists(strFile))
                            {
                                System.IO.File.Delete(strFile);
                            }
                            // 19307 - run export to excel on a background thread
                            BackgroundWorker exportExcelBw = new BackgroundWorker();
                            exportExcelBw.DoWork += new DoWorkEventHandler(excelExportBackgroundWorker_DoWork);
                            exportExcelBw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(excelExportBackgroundWorker_RunWorkerCompleted); 
                            //passing input params to do work function
                            String[] excelParams = { strFile, cmbLang.SelectedValue.ToString() };
                            exportExcelBw.RunWorkerAsync(excelParams);
                        }
                        break;
                    case UTILITYMODE.IMPORTLANGUAGE:
                        // Import validates the name and description before asking for a file. The
                        // wait cursor is set only after a file is chosen, so cancelling the dialog
                        // leaves the cursor as it was.
                        if (!ValidateInput())
                        {
                            return;
                        }
                        strFile = "";
                        OpenFileDialog openFileDialog = new OpenFileDialog();
                        openFileDialog.Filter = "xls files (*.xls)|*.xls";
                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            strFile = openFileDialog.FileName;
                            this.Cursor = Cursors.WaitCursor;
                            // 19307 - run import from excel on a background thread
                            BackgroundWorker importExcelBw = new BackgroundWorker();
                            importExcelBw.DoWork += new DoWorkEventHandler(excelImportBackgroundWorker_DoWork);
                            importExcelBw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(excelImportBackgroundWorker_RunWorkerCompleted);
                            //passing input params to do work function
                            String[] excelParams = { Count.ToString(), txtLangName.Text.Trim(), txtLangDescription.Text.Trim(), strFile };
                            importExcelBw.RunWorkerAsync(excelParams);
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                LWErrorHandler.LogErrorToDB(exc, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
            }
            finally
            {
                // Callers read LangID and LangName after the form hides. For new, copied and
                // edited languages the form hides here once the rows are loaded; export and import hide from their
                // completion handlers.
                bool hidesHere = (UTILITYMODE)Enum.Parse(typeof(UTILITYMODE), this.FormMode) == UTILITYMODE.NEWLANGUAGE ||
                    (UTILITYMODE)Enum.Parse(typeof(UTILITYMODE), this.FormMode) == UTILITYMODE.EXISTINGLANGUAGE ||
                    (UTILITYMODE)Enum.Parse(typeof(UTILITYMODE), this.FormMode) == UTILITYMODE.EDITLANGUAGE;
                // Export and import copy Count and the name on every click, even when the file
                // dialog is cancelled. For import, Count is the new language's ID; for export it
                // is whatever Count held after loading.
                if (succeeded || !hidesHere)
                {
                    this.langID = Count;
                    this.langName = txtLangName.Text;
                }
                // The cursor is restored here only for the modes that finish synchronously; export
                // and import leave the wait cursor for their completion handlers.
                if (hidesHere)
                {
                    this.Cursor = Cursors.Default;
                    if (succeeded)
                    {
                        this.Hide();
                    }
                }
            }
        }
        #region excel import background worker
        /// <summary>
        /// Runs on the UI thread when the import worker finishes. Success shows a message and hides
        /// the form. An exception rethrown by the worker arrives in e.Error, where it is logged and
        /// reported, and the form stays open.
        /// </summary>
        private void excelImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(Localize.GetLocalText(0, "Import Completed"), Localize.GetLocalText(0, "I18N"),
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Hide();
            }
            else
            {
                this.Cursor = Cursors.Default;
                if (e.Error != null)
                {
                    LWErrorHandler.LogErrorToDB(e.Error, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
                    MessageBox.Show(Localize.GetLocalText(0, "Error in import"), Localize.GetLocalText(0, "I18N"));
                }
            }
        }

        
        /// <summary>
        /// Imports a translated workbook as a new language. The language row and every string row
        /// are inserted in one transaction, so an unreadable sheet or a failed insert leaves
        /// neither in the database.
        /// </summary>
        private void excelImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DbConnection dbConn = null;
            DbTransaction dbTran = null;
            // Declare an instance of an Excel application for the control.
            Excel.Application oXL = null;
            Excel.Worksheet oSheet = null;
            String[] strParams = e.Argument as String[];
            // Positions are fixed by btnAdd_Click: new language ID, name, description, then
            // workbook path.
            String langid_ = strParams[0];
            String langname_ = strParams[1];
            String langdesc_ = strParams[2];
            String ScancelPath = strParams[3];

            try
            {
                dbConn = db.CreateConnection();
                StringBuilder cmdText = new StringBuilder();
                cmdText.Length = 0;
                // Same insert as ExecuteLanguageInsert, but run on this transaction, so the
                // language row is kept only together with its strings.
                cmdText.Append("Insert into I18NLanguages (LangID,LangName,LangDescription) values (?,?,?)");
                DbCommand languageCommand = db.GetSqlStringCommand(cmdText.ToString());
                languageCommand.Parameters.Add(new OleDbParameter("LangID", langid_));
                languageCommand.Parameters.Add(new OleDbParameter("LangName", langname_));
                languageCommand.Parameters.Add(new OleDbParameter("LangDescription", langdesc_));
                dbConn.Open();
                dbTran = dbConn.BeginTransaction();
                db.ExecuteNonQuery(languageCommand, dbTran);

                cmdText.Length = 0;
                cmdText.Append("Insert into I18NLocalStrings (StrID,LangID,LocalText) values (?,?,?)");
                DbCommand command = db.GetSqlStringCommand(cmdText.ToString());
                // Parameters are created once with their OLE DB types, and only their values
                // change per row. The command gets the connection and transaction directly because
                // it is executed on itself rather than through db.
                command.Parameters.Add(new OleDbParameter("StrID", OleDbType.Integer));
                command.Parameters.Add(new OleDbParameter("LangID", OleDbType.Integer));
                command.Parameters.Add(new OleDbParameter("LocalText", OleDbType.LongVarWChar));
                command.Connection = dbConn;
                command.Transaction = dbTran;

                // Load a worksheet.
                oXL = new Excel.Application();
                oXL.DisplayAlerts = false;
                // Opened with alerts off so no Excel dialog waits for input on the worker thread;
                // data is read from whichever sheet is active after opening.
                oXL.Workbooks.Open(ScancelPath, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, ",", true, false, Type.Missing, true, Type.Missing, Type.Missing);
                oSheet = (Excel.Worksheet)oXL.ActiveSheet;
                // Row 11 is the first data row, directly below the header row 10 that the export
                // writes.
                int startRow = 11;
                long strID = 0;
                String strLocal = "";

                // Reading stops at the first row whose column A is empty. Example: A11=5 with C11
                // Hola inserts (5, new ID, Hola); A12=6 with C12 empty is skipped; an empty A13
                // ends the loop.
                while (oSheet.get_Range("A" + startRow.ToString(), "A" + startRow.ToString()).Value2 != null)
                {
                    // Value2 of a numeric cell is a double whose ToString gives text such as 5,
                    // which Convert.ToInt64 parses. A non-numeric ID throws and rolls the whole
                    // import back.
                    strID = Convert.ToInt64(oSheet.get_Range("A" + startRow.ToString(), "A" + startRow.ToString()).Value2.ToString());
                    strLocal = oSheet.get_Range("C" + startRow.ToString(), "C" + startRow.ToString()).Value2 != null ? oSheet.get_Range("C" + startRow.ToString(), "C" + startRow.ToString()).Value2.ToString() : "";

                    if (strID != 0 && strLocal != "")
                    {
                        command.Parameters[0].Value = strID;
                        command.Parameters[1].Value = langid_;
                        command.Parameters[2].Value = strLocal;
                        command.Prepare();
                        command.ExecuteNonQuery();
                    }
                    startRow += 1;
                }

                // Excel is closed and oXL cleared only after the commit, so on success the finally
                // block has no Excel instance left to quit.
                dbTran.Commit();

                // quit and release
                oXL.ActiveWorkbook.Close(System.Type.Missing, System.Type.Missing, System.Type.Missing);
                oXL.Quit();
                oXL = null;
            }
            catch
            {
                if (dbTran != null)
                {
                    dbTran.Rollback();
                }
                // The exception is rethrown so the worker reports it through RunWorkerCompleted's
                // Error. In that case the completion handler reports the error and the form stays
                // open.
                throw;
            }
            finally
            {
                // Runs on both paths. The connection is closed, and oXL is still set only after an
                // exception; in that case the workbooks are closed and Excel quit, with any error
                // from that swallowed so the original exception still reaches the completion
                // handler.
                if (dbConn != null)
                {
                    if (dbConn.State == ConnectionState.Open)
                    {
                        dbConn.Close();
                    }
                }
                if (oXL != null)
                {
                    try
                    {
                        oXL.Workbooks.Close();
                        oXL.Quit();
                    }
                    catch
                    {
                    }
                }
                oSheet = null;
                oXL = null;
            }
        }
        #endregion
        #region excel export
        /// <summary>
        /// UI-thread completion of the export. Success shows a message and hides the form; a worker
        /// exception is logged and reported, and the form stays open.
        /// </summary>
        private void excelExportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(Localize.GetLocalText(0, "Export Completed"), Localize.GetLocalText(0, "I18N"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Hide();
            }
            else
            {
                this.Cursor = Cursors.Default;
                if (e.Error != null)
                {
                    LWErrorHandler.LogErrorToDB(e.Error, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
                    MessageBox.Show(Localize.GetLocalText(0, "Error in export"), Localize.GetLocalText(0, "I18N"));
                }
            }
        }

        /// <summary>
        /// Builds the export workbook in three passes. Excel automation creates and saves an .xls
        /// with the header row 10; Jet OLE DB appends one row per string of the language under
        /// those headers; Excel then reopens the file to add the heading and instructions above
        /// them.
        /// </summary>
        private void excelExportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Excel.Application oXL = null;
            Excel.Worksheet oSheet = null;
            String[] strParams = e.Argument as String[];
            String strFile = strParams[0];
            String langvalue = strParams[1];

            try
            {
                // Declare an instance of an Excel application for the control.
                oXL = new Excel.Application();
                oXL.Workbooks.Add(System.Type.Missing);
                // get the worksheet
                oSheet = (Excel.Worksheet)oXL.ActiveSheet;
                oXL.DisplayAlerts = false;
                // These header texts must match the bracketed column names in the INSERT below.
                // Rows 1 to 8 are still empty at this point, so row 10 is the sheet's first used
                // row when Jet reads it.
                oSheet.Cells[10, 1] = "String ID";
                oSheet.Cells[10, 2] = "Export Language";
                oSheet.Cells[10, 3] = "Import Language";
                // Saved in the classic workbook format, which the Excel 8.0 setting of the Jet
                // connection string opens.
                oXL.ActiveWorkbook.SaveAs(strFile, Excel.XlFileFormat.xlWorkbookNormal,
                System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing,
                System.Type.Missing, System.Type.Missing, System.Type.Missing);
                oXL.ActiveWorkbook.Close(System.Type.Missing, System.Type.Missing, System.Type.Missing);
                oXL.Quit();
                oXL = null;

                //For export
                String strExcelConn = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFile + ";Extended Properties=\"Excel 8.0;HDR=YES;\"";
                String strQuery = "select StrID,LocalText from I18NLocalStrings where LangID =" + langvalue + " Order by StrID";
                String langstring = string.Empty;
                using (OleDbConnection cn = new OleDbConnection(strExcelConn))
                {
                    //use OleDB for Export
                    try
                    {
                        using (OleDbCommand command = cn.CreateCommand())
                        {
                            command.CommandText = "INSERT INTO [Sheet1$] ([String ID], [Export Language]) VALUES(?,?)";
                            command.Parameters.Add(new OleDbParameter("StrID", OleDbType.Integer));
                            command.Parameters.Add(new OleDbParameter("LocalText", OleDbType.LongVarWChar));

                            // Strings come from the application database in StrID order. Each
                            // becomes one new sheet row with the ID under String ID and the text
                            // under Export Language, and Import Language is left empty for the
                            // translator.
                            using (IDataReader dr = db.ExecuteReader(CommandType.Text, strQuery))
                            {
                                if (dr != null)
                                {
                                    // The Excel connection is opened only once a reader exists,
                                    // and the reader and connection are closed after the last row
                                    // is written.
                                    cn.Open();
                                    while (dr.Read())
                                    {
                                        langstring = dr["LocalText"].ToString();
                                        command.Parameters[0].Value = dr["StrID"].ToString();
                                        command.Parameters[1].Value = langstring;
                                        command.ExecuteNonQuery();
                                    }
                                    dr.Close();
                                    cn.Close();
                                }
                            }
                        }
                    }
                    catch { throw; }
                    finally
                    {
                        if (cn.State == ConnectionState.Open)
                        {
                            cn.Close();
                        }
                    }
                }
                //enable for modification

                oXL = new Excel.Application();
                oXL.Workbooks.Open(strFile, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, ",", true, false, Type.Missing, true, Type.Missing, Type.Missing);

                oSheet = (Excel.Worksheet)oXL.ActiveSheet;
                oSheet.Cells[1, 2] = "Exported Language:";
                // Taken from txtLangName, which cmbLang_SelectedIndexChanged fills with the
                // selected language's name.
                oSheet.Cells[1, 3] = txtLangName.Text;
                oSheet.Cells[2, 2] = "Date :";
                // Weekday name followed by the date as month abbreviation, day, comma and
                // four-digit year.
                oSheet.Cells[2, 3] = DateTime.Today.DayOfWeek.ToString() + " " + String.Format("{0:MMM dd,yyyy}", DateTime.Now);
                oSheet.Cells[4, 2] = "Use this file to translate a language outside the Priletor environment.";
                oSheet.Cells[5, 2] = "Column 1 is the string ID, Column 2 is the exported language and should not be edited.";
                oSheet.Cells[6, 2] = "Use Column 3 for the language translation.  Language translations can be made using other software tools.";
                oSheet.Cells[7, 2] = "The translations must be placed back in this file for the Priletor import tool to properly import the new language.";
                oSheet.Cells[8, 2] = "The Priletor import tool will import the information is columns 1 and columns 3 beginning in row 11.";
                //end modification

                oXL.ActiveWorkbook.Save();
                oXL.Quit();
                oXL = null;
            }
            catch {
                throw;
            }
            finally
            {
                // oXL is still set here only when an exception occurred. Excel is then shut down
                // with alerts off, and any error in doing so is swallowed so the original
                // exception reaches RunWorkerCompleted.
                if (oXL != null)
                {
                    try
                    {
                        oXL.DisplayAlerts = false;
                        oXL.Workbooks.Close();
                        oXL.Quit();
                    }
                    catch
                    {
                    }
                }
                oSheet = null;
                oXL = null;
            }
        }
        #endregion

        /// <summary>
        /// To save the strings translations
        /// </summary>
        /// <param name="LangID">Language ID to save</param>
        /// <param name="FormMode">Mode to decide if it for edit or new</param>
        /// <param name="dtSave">Datatable to save</param>
        /// <param name="worker">BackgroundWoker instance</param>
        /// <param name="e">DoWorkEventArgs</param>
        public void SaveTranslation(int LangID, string FormMode, DataTable dtSave, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Works on rows of the table that GridData returns, reading StrID from column 0 and
            // the text to store from column 2. The connection, commands and transaction are
            // created here and released in finally.
            DataRow[] drLangStr;
            StringBuilder cmdText = new StringBuilder();
            DbConnection dbConn = null;
            DbCommand command = null;
            DbCommand deleteCommand = null;
            DbTransaction dbTran = null;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Select only the translated strings to save
                string strFilter;
                // Rows whose EditLocalText is empty are left out; for a language started blank
                // these are the strings not yet translated.
                strFilter = "EditLocalText <> ''";
                drLangStr = dtSave.Select(strFilter);

                UTILITYMODE mode = (UTILITYMODE)Enum.Parse(typeof(UTILITYMODE), this.FormMode);
                // Only edit mode with a working ID above 1000, meaning a language under 100 edited
                // as 1000 plus its ID, merges grid changes with the rows already stored under that
                // ID. Example: ID 1007 takes this path, ID 150 does not.
                if (mode == UTILITYMODE.EDITLANGUAGE && LangID > 1000)
                {
                    // Editing current languageLangID 
                    drLangStr = dtSave.Select(strFilter, string.Empty, DataViewRowState.ModifiedCurrent);

                    cmdText.Length = 0;
                    cmdText.Append("SELECT STRID, LANGID, LOCALTEXT FROM I18NLOCALSTRINGS WHERE LANGID = '" + LangID + "'");
                    // Reads the strings currently stored under the working ID so they can be
                    // merged with the changed rows.
                    using (IDataReader dr = db.ExecuteReader(CommandType.Text, cmdText.ToString()))
                    {
                        if (dr != null)
                        {
                            List<DataRow> rows = new List<DataRow>();
                            rows.AddRange(drLangStr);
                            // Each stored StrID not among the changed rows is added back as a new
                            // row. Reader columns STRID, LANGID and LOCALTEXT go to columns 0, 1
                            // and 2, and column 2 is what the insert reads, so unchanged strings
                            // are rewritten with their stored text. Example: stored 5 and 6, user
                            // changed 6; the result is changed 6 plus stored 5.
                            while (dr.Read())
                            {
                                int strid = Convert.ToInt32(dr[0]);
                                bool isNotModified = false;
                                foreach (DataRow dataRow in rows)
                                {
                                    if (Convert.ToInt32(dataRow[0]) == strid)
                                    {
                                        isNotModified = true;
                                        break;
                                    }
                                }
                                if (!isNotModified)
                                {
                                    // NewRow builds a row with the table's schema without adding
                                    // it to the table.
                                    DataRow nrow = dtSave.NewRow();
                                    nrow[0] = dr[0];
                                    nrow[1] = dr[1];
                                    nrow[2] = dr[2];
                                    rows.Add(nrow);
                                }
                            }

                            dr.Close();
                            // The merged list replaces the selection; when it is empty the
                            // selection was already empty.
                            if (rows.Count > 0)
                            {
                                drLangStr = rows.ToArray();
                            }

                        }
                    }
                }
                dbConn = db.CreateConnection();
                cmdText.Length = 0;
                cmdText.Append("Insert into I18NLocalStrings (StrID,LangID,LocalText) values (?,?,?)");
                command = db.GetSqlStringCommand(cmdText.ToString());
                command.Connection = dbConn;
                command.Parameters.Add(new OleDbParameter("StrID", OleDbType.Integer));
                command.Parameters.Add(new OleDbParameter("LangID", OleDbType.Integer));
                command.Parameters.Add(new OleDbParameter("LocalText", OleDbType.LongVarWChar));

                cmdText.Length = 0;
                // Removes every stored string of LangID. In copy and edit modes it runs first
                // inside the transaction, so the inserts that follow fully replace the language's
                // strings.
                cmdText.Append("DELETE FROM I18NLocalStrings WHERE LangID=" + LangID);
                deleteCommand = db.GetSqlStringCommand(cmdText.ToString());
                deleteCommand.Connection = dbConn;
                dbConn.Open();
                dbTran = dbConn.BeginTransaction();
                // Both commands share the transaction, so the delete and the inserts commit or
                // roll back together.
                command.Transaction = dbTran;
                deleteCommand.Transaction = dbTran;
                mode = (UTILITYMODE)Enum.Parse(typeof(UTILITYMODE), this.FormMode);
                switch (mode)
                {
                    case UTILITYMODE.NEWLANGUAGE:
                        // New mode inserts each selected row without deleting first.
                        for (int i = 0; i < drLangStr.Length; i++)
                        {
                            // A pending cancellation sets e.Cancel in place of a progress report
                            // for that row. The caller's worker must have progress reporting on,
                            // since ReportProgress throws otherwise.
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                            }
                            else
                            {
                                // The value reported is the row index: on a fresh form, 500 rows
                                // report 1 through 499.
                                percentComplete = i;
                                if (percentComplete > highestPercentageReached)
                                {
                                    highestPercentageReached = percentComplete;
                                    //Report Progress to the UI thread
                                    worker.ReportProgress(percentComplete);
                                }
                            }
                            command.Parameters[0].Value = drLangStr[i].ItemArray[0];
                            command.Parameters[1].Value = LangID;
                            command.Parameters[2].Value = drLangStr[i].ItemArray[2];
                            command.Prepare();
                            command.ExecuteNonQuery();
                        }
                        dbTran.Commit();

                        break;
                    case UTILITYMODE.EXISTINGLANGUAGE:
                    case UTILITYMODE.EDITLANGUAGE:
                        // Delete first, then insert, both inside the open transaction.
                        deleteCommand.Prepare();
                        deleteCommand.ExecuteNonQuery();
                        for (int i = 0; i < drLangStr.Length; i++)
                        {
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                            }
                            else
                            {
                                percentComplete = i;
                                if (percentComplete > highestPercentageReached)
                                {
                                    highestPercentageReached = percentComplete;
                                    //Report Progress to the UI thread
                                    worker.ReportProgress(percentComplete);
                                }
                            }
                            // Rows with empty text are skipped, such as stored strings added back
                            // with an empty LOCALTEXT.
                            if (drLangStr[i].ItemArray[2].ToString() != "")
                            {
                                command.Parameters[0].Value = drLangStr[i].ItemArray[0];
                                command.Parameters[1].Value = LangID;
                                command.Parameters[2].Value = drLangStr[i].ItemArray[2];
                                command.Prepare();
                                command.ExecuteNonQuery();
                            }
                        }
                        dbTran.Commit();
                        break;
                }


            }
            catch (Exception valError)
            {
                // A failure rolls back the delete and the inserts together. The error is logged
                // and e.Cancel is set instead of rethrowing, so the worker reports a cancelled run
                // rather than an error.
                if (dbTran != null)
                {
                    dbTran.Rollback();
                }
                LWErrorHandler.LogErrorToDB(valError, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
                e.Cancel = true;
            }
            finally
            {
                if (dbConn != null)
                {
                    if (dbConn.State == ConnectionState.Open)
                    {
                        dbConn.Close();
                    }
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Localizes the fixed captions; the load handler calls it before setting the mode-specific
        /// ones. A failure here is logged to file, not to the database.
        /// </summary>
        private void RefreshGUI()
        {
            try
            {
                this.btnAdd.Text = Localize.GetLocalText(5708, "Add");
                this.btnClose.Text = Localize.GetLocalText(2, "&Cancel");
                this.lblLangId.Text = Localize.GetLocalText(0, "Language ID");
                this.lblDefaultLang.Text = Localize.GetLocalText(9456, "Reference Language");
                this.lblLangDescription.Text = Localize.GetLocalText(0, "Language Description");
                this.lblLangName.Text = Localize.GetLocalText(0, "Language Name");

            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.PROTECTED.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
            }
        }

        /// <summary>
        /// Runs a text query through db and returns its DataSet; errors propagate to the calling
        /// handler's catch.
        /// </summary>
        private DataSet FillDataset(String strSQL)
        {
            DataSet dsReturn = null;
            try
            {
                dsReturn = db.ExecuteDataSet(CommandType.Text, strSQL);
            }
            catch
            {
                throw;
            }

            return dsReturn;
        }

        /// <summary>
        /// Sets Count to the next free language ID below 1000, starting at 100. Examples: a highest
        /// ID of 3 gives 100, and 104 gives 105. If the query fails, or MAX returns NULL, which
        /// Convert.ToInt32 cannot convert, the error is logged and Count keeps its previous value.
        /// </summary>
        private void SetLanguageCount()
        {
            try
            {
                String strQuery = "SELECT MAX(LangID) FROM I18NLanguages WHERE LangID<1000";
                Count = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strQuery));
                if (Count < 100)
                {
                    Count = 100;
                }
                else
                {
                    Count++;
                }
            }
            catch (Exception exc)
            {
                LWErrorHandler.LogErrorToDB(exc, Error.SECURITY_LEVEL.PUBLIC.ToString(), Error.LOG_TYPE.DATABASE_USER.ToString());
            }
        }

        /// <summary>
        /// Inserts the language row from Count and the trimmed name and description, as a single
        /// statement outside any transaction.
        /// </summary>
        private void ExecuteLanguageInsert(string strInsert)
        {
            DbCommand command = db.GetSqlStringCommand(strInsert);
            command.Parameters.Add(new OleDbParameter("LangID", Count.ToString()));
            command.Parameters.Add(new OleDbParameter("LangName", txtLangName.Text.Trim()));
            command.Parameters.Add(new OleDbParameter("LangDescription", txtLangDescription.Text.Trim()));
            db.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Checks the name, then the description. The first failure shows a message, focuses that
        /// box and returns false. Single quotes are refused, so a name such as it's is rejected.
        /// </summary>
        private bool ValidateInput()
        {
            if (txtLangName.Text.Trim() == "")
            {
                MessageBox.Show(Localize.GetLocalText(0, "Please enter a name for new language."), Localize.GetLocalText(0, "I18N"));
                txtLangName.Focus();
                return false;
            }
            if (txtLangName.Text.Trim().Contains("'"))
            {
                MessageBox.Show(Localize.GetLocalText(0, "Please enter a name without single quote."), Localize.GetLocalText(0, "I18N"));
                txtLangName.Focus();
                return false;
            }
            if (txtLangDescription.Text.Trim() == "")
            {
                MessageBox.Show(Localize.GetLocalText(0, "Please enter a description for the new language."), Localize.GetLocalText(0, "I18N"));
                txtLangDescription.Focus();
                return false;
            }
            if (txtLangDescription.Text.Trim().Contains("'"))
            {
                MessageBox.Show(Localize.GetLocalText(0, "Please enter a description without single quote."), Localize.GetLocalText(0, "I18N"));
                txtLangDescription.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 19307 - Select Records method to select records into a data set.
        /// </summary>
        /// <param name="cmdText">StringBuilder</param>
        private void SelectRecords(StringBuilder cmdText)
        {
            // A fresh DataSet on each call replaces whatever GridData returned before.
            dsDBInfo = new DataSet();
            try
            {
                DbCommand command = db.GetSqlStringCommand(cmdText.ToString());
                command.CommandType = CommandType.Text;
                // Timeout in seconds, one hour, which leaves room for the large union query of
                // edit mode.
                command.CommandTimeout = 3600;
                DbConnection conn = db.CreateConnection();
                command.Connection = conn;
                //Execute Dataset and fill
                DbDataAdapter dataAdapter = db.GetDataAdapter();
                // The adapter opens the closed connection for the fill and closes it afterwards.
                dataAdapter.SelectCommand = command;
                dataAdapter.Fill(dsDBInfo);
            }
            catch (Exception ex)
            {
                // The exception goes on to btnAdd_Click's catch, where it is logged while
                // succeeded stays false, so the form stays open.
                throw ex;
            }
        }
        #endregion

    }

}
