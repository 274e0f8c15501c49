/*
 * Shows active users in a checkbox grid so one or more can be picked, and reports the checked ones
 * as text. The host sets LWConnection and optionally PreSelectedUsersList. Each time the control
 * becomes visible, the grid is reloaded from the database, matching initials are pre-checked and
 * the first row is selected. Clicking the first column's header checks or unchecks every row, and
 * row selection changes are forwarded through OnRowSelect. GetSelectedUsers and GetSelectedUserIDs
 * read the check column back out.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace UserSelector
{
    public partial class SelectUser : UserControl
    {
        Database theConnection = null;
        public event EventHandler OnRowSelect;
        /// <summary>
        /// Initials of users to check after each reload; matched against the InitialCol cell
        /// values, not against user numbers.
        /// </summary>
        List<string> preSelectedUsersList = new List<string>();

        public SelectUser()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the column objects exist before their headers are
            // replaced with localized text.
            LoadI18NInfo();
        }

        public Database LWConnection
        {
            set { theConnection = value; }
        }

        public List<string> PreSelectedUsersList
        {
            set { this.preSelectedUsersList = value; }
        }

        private void SelectUser_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Without a connection the grid stays as it is, so the connection must be set
                // before the control is shown for data to appear.
                if (theConnection != null)
                {
                    PopulateUserInGrid(theConnection);
                }
            }

        }

        private void UserDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Fires on programmatic changes too, such as the first-row selection after each
            // reload.
            if (OnRowSelect != null)
            {
                OnRowSelect(sender, e);
            }            
        }

        private void UserDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {          
            try
            {
                if (e.ColumnIndex == 0)
                {
                    // The header text itself acts as the toggle state: when it reads the localized
                    // Check All, the click checks every row and flips the label to Uncheck All;
                    // otherwise it clears every row and restores Check All.
                    if (UserDataGridView.Columns[e.ColumnIndex].HeaderText == I18N.GetLocalText(11560, "Check All"))
                    {
                        UserDataGridView.Columns[e.ColumnIndex].HeaderText = I18N.GetLocalText(0, "Uncheck All");
                        foreach (DataGridViewRow row in UserDataGridView.Rows)
                        {
                            row.Cells[e.ColumnIndex].Value = true;
                        }
                    }
                    else
                    {
                        UserDataGridView.Columns[e.ColumnIndex].HeaderText = I18N.GetLocalText(11560, "Check All");
                        foreach (DataGridViewRow row in UserDataGridView.Rows)
                        {
                            row.Cells[e.ColumnIndex].Value = false;
                        }
                    }
                    // Commits any checkbox cell still in edit mode so its displayed state matches
                    // the values just written.
                    UserDataGridView.EndEdit();
                }
                  
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }

        public void LoadI18NInfo()
        {
            try
            {
                CheckCol.HeaderText = I18N.GetLocalText(11560, "Check All");
                // Each tooltip copies the header just set, so it shows the same localized text.
                CheckCol.ToolTipText = CheckCol.HeaderText;
                UNumberCol.HeaderText = I18N.GetLocalText(11561, "UNumber");
                UNumberCol.ToolTipText = UNumberCol.HeaderText;
                TitleCol.HeaderText = I18N.GetLocalText(11857, "Title");
                TitleCol.ToolTipText = TitleCol.HeaderText;
                FirstNameCol.HeaderText = I18N.GetLocalText(11562, "First Name");
                FirstNameCol.ToolTipText = FirstNameCol.HeaderText;
                LastNameCol.HeaderText = I18N.GetLocalText(11563, "Last Name");
                LastNameCol.ToolTipText = LastNameCol.HeaderText;
                GroupCol.HeaderText = I18N.GetLocalText(11564, "Team");
                GroupCol.ToolTipText = GroupCol.HeaderText;
                InitialCol.HeaderText = I18N.GetLocalText(11565, "Initials");
                InitialCol.ToolTipText = InitialCol.HeaderText;
            }
            catch
            {
            }

        }

        public StringBuilder GetSelectedUsers()
        {
            StringBuilder selectedUsers = new StringBuilder();
            try
            {
                if (UserDataGridView.Rows.Count > 0)
                {
                    for (int i = 0; i < UserDataGridView.Rows.Count; i++)
                    {
                        // Check cells hold a bool written during reload, and bool.ToString gives
                        // "True" or "False", so this picks the checked rows.
                        if (UserDataGridView.Rows[i].Cells["CheckCol"].Value.ToString() == "True")
                        {
                            // Each entry ends with a comma and a space, so checked users with
                            // initials AB and CD give "AB, CD, "; nothing checked gives an empty
                            // builder.
                            selectedUsers.Append(UserDataGridView.Rows[i].Cells["InitialCol"].Value.ToString() + ", ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return selectedUsers;
        }

        public StringBuilder GetSelectedUserIDs()
        {
            StringBuilder selectedUserIDs = new StringBuilder();
            try
            {
                if (UserDataGridView.Rows.Count > 0)
                {
                    for (int i = 0; i < UserDataGridView.Rows.Count; i++)
                    {
                        if (UserDataGridView.Rows[i].Cells["CheckCol"].Value.ToString() == "True")
                        {
                            // Each user number is followed by a semicolon, so checked rows
                            // numbered 12 and 15 give "12;15;".
                            selectedUserIDs.Append(UserDataGridView.Rows[i].Cells["UNumberCol"].Value.ToString() + ";");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return selectedUserIDs;
        }

        private void PopulateUserInGrid(Database theConnection)
        {
            // Clearing first keeps grid row i aligned with result row i in the loop below.
            UserDataGridView.Rows.Clear();
            string SqlGetUser = "SELECT UNUMBER,TITLE,FIRSTNAME,LASTNAME,INITIALS,UGROUP FROM USERHEAD WHERE CURRENT_STATE = 'ACTIVE'";


            try
            {
                using (DataSet dsGetUser = theConnection.ExecuteDataSet(CommandType.Text, SqlGetUser))
                {
                    if (dsGetUser.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < dsGetUser.Tables[0].Rows.Count; i++)
                        {
                            DataGridViewRow row = new DataGridViewRow();
                            // The empty row is added before its cells are filled, since the cells
                            // are addressed through the grid by index i.
                            UserDataGridView.Rows.Add(row);
                            UserDataGridView.Rows[i].Cells["UNumberCol"].Value = dsGetUser.Tables[0].Rows[i]["UNUMBER"].ToString();
                            UserDataGridView.Rows[i].Cells["CheckCol"].Value = false;
                            UserDataGridView.Rows[i].Cells["TitleCol"].Value = dsGetUser.Tables[0].Rows[i]["TITLE"].ToString();
                            UserDataGridView.Rows[i].Cells["FirstNameCol"].Value = dsGetUser.Tables[0].Rows[i]["FIRSTNAME"].ToString();
                            UserDataGridView.Rows[i].Cells["LastNameCol"].Value = dsGetUser.Tables[0].Rows[i]["LASTNAME"].ToString();
                            UserDataGridView.Rows[i].Cells["InitialCol"].Value = dsGetUser.Tables[0].Rows[i]["INITIALS"].ToString();
                            UserDataGridView.Rows[i].Cells["GroupCol"].Value = dsGetUser.Tables[0].Rows[i]["UGROUP"].ToString();
                        }
                    }
                }

                // Pre-checking runs after all rows exist, because it searches the whole grid for
                // each initial.
                SetPreSelectedUsers();

                if (UserDataGridView.Rows.Count > 0)
                {
                    // Selecting the first row raises SelectionChanged and so OnRowSelect.
                    UserDataGridView.Rows[0].Selected = true;
                }

            }
            catch (Exception ex)
            {
                // Attaches the query under LASTSQL unless an earlier handler already stored a
                // non-null value, then rethrows to the caller.
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", SqlGetUser);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = SqlGetUser;
                }
                throw ex;
            }
        }

        private void SetPreSelectedUsers()
        {
            try
            {
                if (preSelectedUsersList.Count > 0 && UserDataGridView.Rows.Count > 0)
                {
                    // For each initial, only the first row with equal initials is checked;
                    // initials with no match are ignored.
                    for (int j = 0; j < preSelectedUsersList.Count; j++)
                    {
                        for (int i = 0; i < UserDataGridView.Rows.Count; i++)
                        {
                            if (UserDataGridView.Rows[i].Cells["InitialCol"].Value.ToString() == preSelectedUsersList[j].ToString())
                            {
                                UserDataGridView.Rows[i].Cells["CheckCol"].Value = true;
                                break;
                            }
                        }
                    }
                }
                // Compares only counts: with three initials and three rows the header becomes
                // Uncheck All, so the next header click unchecks everything.
                if (preSelectedUsersList.Count == UserDataGridView.Rows.Count)
                {
                    UserDataGridView.Columns["CheckCol"].HeaderText = I18N.GetLocalText(0, "Uncheck All");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
