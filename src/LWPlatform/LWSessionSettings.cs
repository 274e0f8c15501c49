/*
 * A settings dialog that loads and saves two minute values, a lock timeout and a shutdown time,
 * stored as SYSMGRLVAL in SYSMGR rows keyed by SYSMGROPT. On load it relabels the controls through
 * Localize, then fills both boxes from the database. Apply asks for confirmation, requires the
 * timeout to be strictly less than the shutdown time, copies both values into the public
 * properties and runs two UPDATEs. KeyPress handlers let only digits and backspace through, and
 * Validating handlers warn about a wrong order or an empty box. Exceptions in load, relabel and
 * apply are logged through LWErrorHandler and not shown to the user.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    public partial class LWSessionSettings : System.Windows.Forms.Form
    {
        #region Variables Declaration
        /// <summary>
        /// Database handle, created anew by LogonInfo.CreateDatabase in both Load and Apply.
        /// </summary>
        Database db;
        /// <summary>
        /// Backing fields for the two properties, in minutes; only Apply assigns them, from the
        /// text boxes.
        /// </summary>
        private ulong LocktimeInterval;
        private ulong shutDownInterval;
        /// <summary>
        /// Title for every message box on this form; the constructor replaces it with the localized
        /// text.
        /// </summary>
        string strMsgTitle = "Session Management";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public LWSessionSettings()
        {
            InitializeComponent();
            strMsgTitle = Localize.GetLocalText(0, "Session Management");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Locktime interval
        /// </summary>
        public ulong LockIntervalTime
        {
            get { return LocktimeInterval; }
            set { LocktimeInterval = value; }
        }
        /// <summary>
        /// Application shutDown interval
        /// </summary>
        public ulong ShutDownIntervalTime
        {
            get { return shutDownInterval; }
            set { shutDownInterval = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Session settings form load
        /// </summary>
        private void LwSessionSettings_Load(object sender, EventArgs e)
        {
            try
            {
                // Relabeling runs before the queries, so the captions are localized even if a read
                // below throws.
                RefreshGUI();
                //Show the previous values which was Set as a settings
                string txtsql = "";
                db = LogonInfo.CreateDatabase();

                txtsql = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMSHUTDOWN'";
                // ExecuteScalar returns the first column of the first row; if the row is missing
                // or holds a non-integer, the exception skips the timeout read too, and both boxes
                // keep whatever text they had.
                int shutDownVal = int.Parse(db.ExecuteScalar(System.Data.CommandType.Text, txtsql).ToString());
                txtShutDownIntervalTime.Text = shutDownVal.ToString();

                txtsql = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMTIMEOUT'";
                int Locktimeintval = int.Parse(db.ExecuteScalar(System.Data.CommandType.Text, txtsql).ToString());
                txtLockIntervalTime.Text = Locktimeintval.ToString();

            }
            catch (Exception ex)
            {
                // Only logged; the form stays open with the values it managed to fill.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }
        #endregion

        #region RefreshGUI
        /// <summary>
        /// This function updates GUI with base language values
        /// </summary>
        private void RefreshGUI()
        {
            try
            {
                this.Text = Localize.GetLocalText(0, "Configure Session Settings");
                groupBox1.Text = Localize.GetLocalText(0, "Configure Time");
                lblTimeout.Text = Localize.GetLocalText(0, "Timeout");
                lblShutdown.Text = Localize.GetLocalText(0, "Shutdown");
                lblMin1.Text = Localize.GetLocalText(0, "In Minutes");
                lblMin2.Text = Localize.GetLocalText(0, "In Minutes");
                btnApply.Text = Localize.GetLocalText(686, "Apply");
                btnClose.Text = Localize.GetLocalText(346, "Close");
            }
            catch (Exception ex) { LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString()); }
        }
        #endregion

        #region Button Events
        /// <summary>
        /// Save Button click Event
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            try
            {
				// Answering No leaves the database and the properties untouched.
				if (MessageBox.Show(Localize.GetLocalText(0, "Do you want to save ?"), strMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						if (txtLockIntervalTime.Text != null && txtShutDownIntervalTime.Text != null)
					{
						// The comparison is strict: timeout 5 and shutdown 10 saves, while 10 and
						// 10 goes to the else branch.
						if (Convert.ToInt32(txtLockIntervalTime.Text) < Convert.ToInt32(txtShutDownIntervalTime.Text))
						{
							string txtsql = "";

							// The MaxLength of 3 and the digit-only KeyPress filter cap typed
							// values at 999.
							LockIntervalTime = ulong.Parse(txtLockIntervalTime.Text);
							ShutDownIntervalTime = ulong.Parse(txtShutDownIntervalTime.Text);

							LockIntervalTime = LockIntervalTime;
							ShutDownIntervalTime = ShutDownIntervalTime;

							db = LogonInfo.CreateDatabase();

							// Shutdown is written before timeout as two separate commands, so an
							// exception on the second leaves only shutdown updated; the scalar
							// results are ignored.
							txtsql = "UPDATE SYSMGR Set SYSMGRLVAL =" + ShutDownIntervalTime + " WHERE  SYSMGROPT='SYSTEMSHUTDOWN'";
							db.ExecuteScalar(System.Data.CommandType.Text, txtsql);
							txtsql = "UPDATE SYSMGR Set SYSMGRLVAL =" + LockIntervalTime + " WHERE  SYSMGROPT='SYSTEMTIMEOUT'";
							db.ExecuteScalar(System.Data.CommandType.Text, txtsql);
						}
						else
						{
							MessageBox.Show(Localize.GetLocalText(0, "Could not save. Please check values"), strMsgTitle);
						}
					}
					else
					{
						MessageBox.Show(Localize.GetLocalText(0, "Please enter values"), strMsgTitle);
					}

				}
			}
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }
        /// <summary>
        /// Close Button click Event
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        private void txtLockIntervalTime_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            bool validInput = Validate(e);
            if (!validInput)
            {
                // Marking the event handled drops the keystroke, so the character never reaches
                // the box.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Returns true for any character Char.IsNumber accepts and for backspace (Keys.Back as a
        /// char), so deleting still works; both KeyPress handlers share it.
        /// </summary>
        private static bool Validate(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == Convert.ToChar(Keys.Back))
            {
                return true;
            }
            else
            {
                return false;
            }


        }
        #endregion

        private void txtShutDownIntervalTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool validInput = Validate(e);
            if (!validInput)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Runs when the timeout box loses focus. If both boxes have text, it warns when timeout is
        /// not below shutdown; e.Cancel is never set, so focus still moves on. If either box is
        /// empty, it warns and puts "0" in the empty one, e.g. timeout "" and shutdown "10" become
        /// "0" and "10".
        /// </summary>
        private void txtLockIntervalTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtLockIntervalTime.Text != "" && txtShutDownIntervalTime.Text != "")
            {
                if (Convert.ToInt32(txtLockIntervalTime.Text) >= Convert.ToInt32(txtShutDownIntervalTime.Text))
                {
                    MessageBox.Show(Localize.GetLocalText(0, "Shutdown time should be greater than Timeout time"), strMsgTitle);
                    return;
                }
            }
            else
            {
                MessageBox.Show(Localize.GetLocalText(0, "Please Enter Values"), strMsgTitle);

                if (txtLockIntervalTime.Text == "")
                    txtLockIntervalTime.Text = "0";
                if (txtShutDownIntervalTime.Text == "")
                    txtShutDownIntervalTime.Text = "0";

            }


        }

        /// <summary>
        /// Same checks as the timeout box's handler, so the order rule is checked whichever box
        /// loses focus.
        /// </summary>
        private void txtShutDownIntervalTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtLockIntervalTime.Text != "" && txtShutDownIntervalTime.Text != "")
            {
                if (Convert.ToInt32(txtLockIntervalTime.Text) >= Convert.ToInt32(txtShutDownIntervalTime.Text))
                {
                    MessageBox.Show(Localize.GetLocalText(0, "Shutdown time should be greater than Timeout time"), strMsgTitle);
                    return;
                }
            }
            else
            {
                MessageBox.Show(Localize.GetLocalText(0, "Please Enter Values"), strMsgTitle);

                if (txtLockIntervalTime.Text == "")
                    txtLockIntervalTime.Text = "0";
                if (txtShutDownIntervalTime.Text == "")
                    txtShutDownIntervalTime.Text = "0";

            }

        }
    }
}
