/*
 * Lets a user enter service credentials, pick a database and give a platform server path, then
 * checks the credentials and writes them to an XML file in a folder the user chooses. On Load the
 * form sets its English texts and fills the database list through an authentication proxy; the
 * button handler then reuses that same proxy to authenticate before it writes the file. So the
 * Load step must run before the button is clicked. Exceptions in either handler go to the error
 * log in the database and no message is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using PRILETOR.LWServiceDataContracts;
using System.IO;

namespace PRILETOR.LWPSServiceConfiguration
{
    public partial class PSServiceConnConfig : Form
    {
        /// <summary>
        /// Assigned only in FillDataBaseList, and only when a machine name was given; the click
        /// handler calls it to authenticate.
        /// </summary>
        LWALSContract.ILWAuthentication theAuthenticationProxy;
        string platformServiceMachineName=string.Empty;
        /// <summary>
        /// Stays empty until LoadI18NStrings runs, so message boxes shown earlier would have no
        /// caption.
        /// </summary>
        string messageBoxTitle = string.Empty;
        /// <summary>
        /// Writes the configuration file; created once per form in the constructor.
        /// </summary>
        PSServiceConfiguration thePSServiceConfiguration;
        public PSServiceConnConfig(string platformServiceMachineName)
        {
            InitializeComponent();
            thePSServiceConfiguration = new PSServiceConfiguration();
            this.platformServiceMachineName = platformServiceMachineName;
        }

        /// <summary>
        /// Connects to the authentication service on the given machine and appends the databases
        /// returned for the current Windows user to the combo box. Because the combo box is a
        /// drop-down list, only these names can be chosen.
        /// </summary>
        private void FillDataBaseList()
        {
            try
            {
                if (!string.IsNullOrEmpty(platformServiceMachineName))
                {
                    LWPlatform.ConnectPlatformService.CreateInstance().ConnectAuthenticationService(this.platformServiceMachineName,string.Empty, out theAuthenticationProxy);                    
                    string[] li_ConnectionString = this.theAuthenticationProxy.GetDatabaseListForUser(Environment.UserName);      
                    this.cmbDatabase.Items.AddRange(li_ConnectionString);                    
                }
                // With three databases returned, index 0 is selected. With none, or with no
                // machine name, it is -1, which the click handler reports as "Select Database".
                this.cmbDatabase.SelectedIndex = (this.cmbDatabase.Items.Count > 0) ? 0 : -1;
            }
            catch
            {
                // Rethrows so the Load handler logs the failure.
                throw;
            }
        }
        /// <summary>
        /// Replaces the designer captions with US English localized texts. The Platform Server path
        /// label keeps its designer text.
        /// </summary>
        private void LoadI18NStrings()
        {
            try
            {
                 this.Text=LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "PRILETOR Service Connection Configuration");
                 this.lblUserName.Text = LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "PRILETOR user name");
                this.lblPassword.Text = LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "PRILETOR password");
                this.lblDatabase.Text = LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "PRILETOR database");

                this.btnGenerateConfigFile.Text = LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "Generate config file");
                this.messageBoxTitle = LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "PRILETOR Service Controller");
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Any failure while logging is swallowed, so a logging error never escapes an event
        /// handler.
        /// </summary>
        private void LogErrorToDB(Exception ex)
        {
            try
            {
                
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.PUBLIC.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Collects every missing-field message first and shows them together in one box. Only when
        /// all four fields are filled does it authenticate, ask for a folder and write the file.
        /// </summary>
        private void btnGenerateConfigFile_Click(object sender, EventArgs e)
        {
            StringBuilder li_ErroMessag=new StringBuilder();
            try
            {                               
                if (string.IsNullOrEmpty(txtUserName.Text))
                {
                    li_ErroMessag.AppendLine(LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "Enter User Name"));
                }
                if (string.IsNullOrEmpty(txtPassword.Text))
                {
                    li_ErroMessag.AppendLine(LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "Enter Passwprd"));
                }
                // Also true when the list is empty because no databases were loaded.
                if (this.cmbDatabase.SelectedIndex < 0)
                {
                    li_ErroMessag.AppendLine(LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "Select Database"));
                }
                if (string.IsNullOrEmpty(txtPlatformServerPath.Text))
                {
                    li_ErroMessag.AppendLine(LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "Enter Platform server path"));
                }
                if (li_ErroMessag.Length > 0)
                {
                    MessageBox.Show(li_ErroMessag.ToString(), messageBoxTitle,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {

                    LWUser loUser = new LWUser();
                    loUser.UserInitials = txtUserName.Text;
                    loUser.Password = txtPassword.Text;
                    // SelectedItem is not null here because the check above ensured the index is
                    // at least 0.
                    loUser.DatabaseName = this.cmbDatabase.SelectedItem.ToString();
                    // A failed login stops here, before any folder dialog or file is created.
                    if (!this.theAuthenticationProxy.AuthenticateUser(ref loUser))
                    {
                        MessageBox.Show(LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "Invalid User name or Password"),messageBoxTitle,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // Built from the text boxes and the combo box, not from the user object that
                    // was authenticated.
                    PSServiceConnectionInfo psConnectionInfo = new PSServiceConnectionInfo();
                    psConnectionInfo.UserName = txtUserName.Text;
                    psConnectionInfo.Password = txtPassword.Text;
                    psConnectionInfo.Database = this.cmbDatabase.SelectedItem.ToString();
                    psConnectionInfo.Platform_Server_Path = this.txtPlatformServerPath.Text;
                    FolderBrowserDialog _FolderBrowserDialog = new FolderBrowserDialog();
                    _FolderBrowserDialog.Description = LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "PRILETOR Service Configuration File Dialog");                    
                    _FolderBrowserDialog.ShowNewFolderButton = true;                    
                    // Cancelling the dialog ends the handler without a message.
                    if (_FolderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(_FolderBrowserDialog.SelectedPath))
                        {
                            // For the selected path C:\Configs this gives
                            // C:\Configs\LWServiceConfig.xml. The file name is fixed.
                            string fileName = _FolderBrowserDialog.SelectedPath + "\\LWServiceConfig.xml";
                            if (thePSServiceConfiguration.GenerateConfigurationFile(psConnectionInfo, fileName))
                            {
                                MessageBox.Show(LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "File created at ") + fileName + Environment.NewLine + LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "Please copy and paste service configuration file in PRILETOR Dataservice installed folder and restart the service."), messageBoxTitle,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show(LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "File not created"), messageBoxTitle,MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            MessageBox.Show(LWBusinessLayer.I18N.GetLocalText((int)LWBusinessLayer.LOCAL_LANGUAGE.ENUS, "Please provide PRILETOR Service configuration file name"), messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The user sees no message here, only the database log entry.
                LogErrorToDB(ex);
            }
        }

        /// <summary>
        /// The texts load first, so the message box title is set even if filling the database list
        /// fails. An exception from LoadI18NStrings skips FillDataBaseList entirely.
        /// </summary>
        private void PSServiceConnConfig_Load(object sender, EventArgs e)
        {
            try
            {
                LoadI18NStrings();
                 FillDataBaseList();               
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex);
            }
        }
    }
}
