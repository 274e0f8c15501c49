/*
 * Shows a modal electronic-signature prompt that collects a reason comment. For the AUTHENTICATION
 * type it also re-checks the signer's user name and password, and on success it closes with
 * DialogResult.OK and the comment in ESignComments. The form has two modes. The normal mode reads
 * settings and reasons through the Database from LogonInfo.CreateDatabase. The wrapper mode, set
 * up by the three-argument constructor, goes through its own OleDbConnection. On Load the form
 * caches the registry and workstation-exception records from the authentication proxy, reads the
 * SYSMGR reason flags and fills the reason combo. On OK it validates the input, picks directory or
 * local credential checking from the authentication type, and may add a new reason to
 * REASONMASTER.
 */
namespace LWPlatform
{
    #region Using Directives
    using System;
    using System.ServiceModel;
    using System.Windows.Forms;
    using System.Data;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.DirectoryServices;
    using System.Data.OleDb;
    using System.Xml;
    using System.Reflection;
    using PRILETOR.LWServiceDataContracts;
    using PRILETOR.LWALSContract;
    #endregion

    /// <summary>
    /// Callers show this form modally, then read DialogResult, ESignComments and ESignApplyToAll.
    /// Which constructor built it decides whether data access goes through db or through Conn for
    /// the form's whole life.
    /// </summary>
    public class ESignDialog : Form
    {
        #region " Class Level Declarations "

        //Class Level Declarations
        public string ESignComments
        {
            // Set only on the OK paths that close with DialogResult.OK, and it holds the combo
            // text exactly as typed. After a cancel or a failed attempt it keeps its previous
            // value, which starts empty.
            get { return mstrESignComments; }
            set { mstrESignComments = value; }
        }

        private const string MSG_TITLE = "ESIGNATURE";

        //Keep tack of ESign Type
        private string mstrESignType = "";
        //Keep tack of ESign Comments
        private string mstrESignComments = "";

        /// <summary>
        /// Normal-mode data access. The first two constructors create it, and every normal-mode
        /// GetEsignReasonSetting call replaces it. The three-argument constructor leaves it null,
        /// so wrapper-mode code has to use Conn.
        /// </summary>
        private Database db = null;

        /// <summary>
        /// SYSMGR flags read on Load. In normal mode, an ALLOW_PREVIOUS_REASON of 0 leaves the
        /// combo empty. FillComments treats only -1 as the active value for custom reasons and for
        /// latest-at-top ordering.
        /// </summary>
        private int mintAllowPreviousComments;
        private int mintAllowCustomComments;
        /// <summary>
        /// A value of -1 appends DESC to the REASONORDER sort. Because SaveComments gives each new
        /// reason the next higher order number, the newest reasons then come first.
        /// </summary>
        private int mintLatestReasonAtTop;

        /// <summary>
        /// Copied from chkApplyToAll at the very start of each OK click, so it reflects the
        /// checkbox even when validation or authentication then fails.
        /// </summary>
        private bool isESignApplyToAll;

        public bool ESignApplyToAll
        {
            get { return isESignApplyToAll; }
            set { isESignApplyToAll = value; }
        }

        /// <summary>
        /// Counts authentication attempts, starting at 1. A failure while the count is below 3
        /// increments it and allows a retry. A failure at 3 sets DialogResult.Cancel. Example:
        /// failures move it from 1 to 2, then from 2 to 3, and the third failure cancels the
        /// dialog.
        /// </summary>
        private int mintRetryCount = 1;
        /// <summary>
        /// Filled by InitializeSyscfgValues on Load. It stays null if the proxy is null or the call
        /// fails. GetAuthenticationType and GetLWRegGroupname check it for null and then give null
        /// or empty.
        /// </summary>
        private LWRegistry theLWRegistry;
        /// <summary>
        /// Workstation-specific override cached on Load. GetAuthenticationType uses it only when
        /// its database name matches and its code is AUTHENTICATIONSINGLESIGNON.
        /// </summary>
        private LWWorkstationException theLWWorkstationException;

        /// <summary>
        /// Wrapper-mode connection, created only by the three-argument constructor and not opened
        /// there. btnOk_Click and FillComments(bool) open and close it around their work.
        /// GetEsignReasonSetting leaves it in whatever state it found it.
        /// </summary>
        OleDbConnection Conn = null;
        /// <summary>
        /// Shared command field, reassigned by GetAuthenticationType(string) for the LWREGISTRY
        /// lookup.
        /// </summary>
        OleDbCommand Cmd;
        /// <summary>
        /// Passed as the last argument to LogErrorToDB on wrapper-mode error paths. The
        /// three-argument constructor uses its connection string only for Conn, so this value comes
        /// from the ConnString setter.
        /// </summary>
        string strConnString = string.Empty;
        /// <summary>
        /// Chooses between the two code paths in Load, OK and GetEsignReasonSetting. It becomes
        /// true through the three-argument constructor or the ISWrapperCalling setter.
        /// </summary>
        private bool bISWrapperCalling = false;
        #endregion

        #region " Constructor(s) "

        /// <summary>
        /// Fixes the type to AUTHENTICATION, so the user and password panel is shown and checked,
        /// and clears the reason label.
        /// </summary>
        public ESignDialog()
        {
            InitializeComponent();
            this.mstrESignType = "AUTHENTICATION";
            this.lblReasonForEsign.Text = "";
            db = LogonInfo.CreateDatabase();
        }

        /// <summary>
        /// ESignType is later compared to AUTHENTICATION with a case-sensitive equality. Any other
        /// value, including different casing, gives a comment-only signature.
        /// </summary>
        public ESignDialog(string ESignType, string ReasonForESign)
        {
            InitializeComponent();
            this.mstrESignType = ESignType;
            this.lblReasonForEsign.Text = ReasonForESign;
            db = LogonInfo.CreateDatabase();
        }

        /// <summary>
        /// Read only as an argument to the wrapper-mode error log calls.
        /// </summary>
        public string ConnString
        {
            get { return strConnString; }
            set { strConnString = value; }
        }

        /// <summary>
        /// The wrapper-mode paths this enables all call into Conn, which only the three-argument
        /// constructor creates.
        /// </summary>
        public bool ISWrapperCalling
        {
            get { return bISWrapperCalling; }
            set { bISWrapperCalling = value; }
        }

        /// <summary>
        /// Wrapper constructor. It builds Conn from ConnectionString without opening it and never
        /// creates db, so every data call in this mode goes through Conn.
        /// </summary>
        public ESignDialog(string ESignType, string ReasonForESign, string ConnectionString)
        {
            InitializeComponent();
            this.mstrESignType = ESignType;
            this.lblReasonForEsign.Text = ReasonForESign;
            Conn = new OleDbConnection(ConnectionString);
            bISWrapperCalling = true;
        }

        #endregion

        #region " Event Handler(s) "

        /// <summary>
        /// Runs for the OK button and for Enter in the password box or the combo. Each path either
        /// returns early, leaving the modal dialog open for correction, or sets DialogResult, which
        /// closes it. In normal mode exceptions are only logged and the dialog stays open. In
        /// wrapper mode they are logged and the dialog is cancelled.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            DataSet dstEsignComment = new DataSet();
            string strValidationMessages = "";
            XmlDocument doc = new XmlDocument();

            // Recorded before any validation so the caller sees the checkbox state whatever the
            // outcome.
            if (chkApplyToAll.Checked)
            {
                ESignApplyToAll = true;
            }
            else
            {
                ESignApplyToAll = false;
            }

            if (!ISWrapperCalling) // Actual Init code
            {
                try
                {
                    // Builds an ESignComment element with ApplicationID and PrivID fixed at 1, the
                    // comment with single quotes doubled, the current time and the logged-on user
                    // ID, and keeps its OuterXml in strESignCommentString.
                    XmlNode newChild = doc.CreateNode(XmlNodeType.Element, "ESignComment", "");
                    XmlAttribute xAttrib;
                    xAttrib = doc.CreateAttribute("ApplicationID");
                    xAttrib.Value = "1";
                    newChild.Attributes.SetNamedItem(xAttrib);
                    xAttrib = doc.CreateAttribute("PrivID");
                    xAttrib.Value = "1";
                    newChild.Attributes.SetNamedItem(xAttrib);
                    xAttrib = doc.CreateAttribute("CommentDesc");
                    xAttrib.Value = this.cmbComments.Text.Replace("'", "''");
                    newChild.Attributes.SetNamedItem(xAttrib);
                    xAttrib = doc.CreateAttribute("UseTimeStamp");
                    // DateTime.Now.ToString uses the current culture's default format, so this
                    // attribute's text depends on the machine's locale.
                    xAttrib.Value = DateTime.Now.ToString();
                    newChild.Attributes.SetNamedItem(xAttrib);
                    xAttrib = doc.CreateAttribute("UserID");
                    xAttrib.Value = LogonInfo.UserID.ToString();
                    newChild.Attributes.SetNamedItem(xAttrib);
                    string strESignCommentString = newChild.OuterXml;

                    //If ESign type is authentication user name and password are compolsory
                    if (this.mstrESignType == "AUTHENTICATION")
                    {
                        // All three fields are checked and their messages joined, so one message
                        // box lists every gap. Focus goes to the first empty field in the order
                        // user, password, comment. Example: user filled, password and comment
                        // empty gives two messages and focus on the password box.
                        if (this.txtUser.Text.Trim().Length <= 0)
                        {
                            strValidationMessages = Localize.GetLocalText(0, "Enter User Name") + "\n\r" ;	
                            this.txtUser.Focus();
                        }
                        if (this.txtPassword.Text.Trim().Length <= 0)
                        {
                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Password") + "\n\r" ;
                            if (this.txtUser.Text.Trim().Length > 0)
                            {
                                this.txtPassword.Focus();
                            }
                        }
                        if (this.cmbComments.Text.Trim().Length <= 0)
                        {
                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Comments") + "\n\r" ;
                            if (this.txtUser.Text.Trim().Length > 0 && this.txtPassword.Text.Trim().Length > 0)
                            {
                                this.cmbComments.Focus();
                            }
                        }

                        // Trim removes the trailing line breaks, so any collected message blocks
                        // the signature and keeps the dialog open.
                        if (strValidationMessages.Trim().Length > 0)
                        {
                            MessageBox.Show(strValidationMessages, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        else
                        {
                            // Wait cursor stays on until the finally block resets it, on every
                            // exit from the try.
                            this.Cursor =   Cursors.WaitCursor;
                            string strAuthenticationType = "";
                            // Normal mode takes the type from the workstation exception or
                            // registry record cached on Load. A null result becomes empty, which
                            // leads to the local check below.
                            strAuthenticationType = GetAuthenticationType() ?? "";
                            // Only the exact value AD, after trimming, uses the directory. Any
                            // other value, including empty, falls to the comparison with the
                            // logged-on user's stored credentials.
                            if (strAuthenticationType.Trim() == "AD")
                            {
                                // The typed name must equal the logged-on LDAP user ID, ignoring
                                // case and surrounding spaces, before the directory is asked, so
                                // only the current user can sign. This if has no braces: its body
                                // is the inner if-else, and the later else handles a name
                                // mismatch.
                                if (this.txtUser.Text.ToUpper().Trim().CompareTo(LogonInfo.LDAPUserID.ToUpper().Trim()) == 0)
                                    if (!IsValidUser(txtUser.Text.Trim(), txtPassword.Text.Trim()))
                                    {
                                        // Each failure shows a message and is logged. Below three
                                        // attempts the password is cleared and the user name
                                        // selected for another try. Otherwise DialogResult becomes
                                        // Cancel, which closes the dialog.
                                        MessageBox.Show(Localize.GetLocalText(0, "Authentication failed. Please try again!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        if (mintRetryCount < 3)
                                        {
                                            mintRetryCount++;
                                            txtPassword.Clear();
                                            txtUser.SelectAll();
                                            txtUser.Focus();
                                        }
                                        else
                                        {
                                            this.DialogResult = DialogResult.Cancel;
                                        }
                                        LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click");
                                        return;
                                    }
                                    else
                                    {
                                        // Re-checks the comment after authentication. A blank
                                        // comment returns with focus on the combo and no result
                                        // set.
                                        if (this.cmbComments.Text.Trim().Length <= 0)
                                        {
                                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Comments") + "\n\r";
                                            this.cmbComments.Focus();
                                            return;
                                        }
                                        else
                                        {
                                            // Stores the reason when SAVE_CUSTOM_REASON allows it,
                                            // before publishing the comment and closing with OK.
                                            SaveComments(this.cmbComments.Text, db);
                                            this.ESignComments = this.cmbComments.Text;
                                            this.DialogResult = DialogResult.OK;
                                        }
                                    }
                                else
                                {
                                    // Reached when the typed name differs from the LDAP user ID.
                                    // It is handled exactly like a wrong password, including the
                                    // retry count and the log entry.
                                    MessageBox.Show(Localize.GetLocalText(0, "Authentication failed. Please try again!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    if (mintRetryCount < 3)
                                    {
                                        mintRetryCount++;
                                        txtPassword.Clear();
                                        txtUser.SelectAll();
                                        txtUser.Focus();
                                    }
                                    else
                                    {
                                        this.DialogResult = DialogResult.Cancel;
                                    }
                                    LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click");
                                    return;
                                }

                            }
                            else
                            {
                                // Non-directory path: the typed name must match the logged-on
                                // user's initials, ignoring case and surrounding spaces.
                                if (this.txtUser.Text.ToUpper().Trim().CompareTo(LogonInfo.UserInitials.ToUpper().Trim()) == 0)
                                {
                                    // ValidateUser compares against the credentials held in
                                    // LogonInfo, without contacting any server.
                                    if (!ValidateUser())
                                    {
                                        MessageBox.Show(Localize.GetLocalText(0, "Authentication failed. Please try again!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        if (mintRetryCount < 3)
                                        {
                                            mintRetryCount++;
                                            txtPassword.Clear();
                                            txtUser.SelectAll();
                                            txtUser.Focus();
                                        }
                                        else
                                        {
                                            this.DialogResult = DialogResult.Cancel;
                                        }
                                        LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click");
                                        return;
                                    }
                                    else
                                    {
                                        if (this.cmbComments.Text.Trim().Length <= 0)
                                        {
                                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Comments") + "\n\r";	//Comment is requried
                                            this.cmbComments.Focus();
                                            return;
                                        }
                                        else
                                        {
                                            SaveComments(this.cmbComments.Text, db);
                                            ESignComments = this.cmbComments.Text;	//Update ESignComments
                                            this.DialogResult = DialogResult.OK;		//Close esign dialog box
                                        }
                                    }
                                }
                                else
                                {
                                    // A name that differs from the initials counts as a failed
                                    // attempt, the same as a wrong password.
                                    MessageBox.Show(Localize.GetLocalText(0, "Authentication failed. Please try again!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    if (mintRetryCount < 3)
                                    {
                                        mintRetryCount++;
                                        txtPassword.Clear();
                                        txtUser.SelectAll();
                                        txtUser.Focus();
                                    }
                                    else
                                    {
                                        this.DialogResult = DialogResult.Cancel;
                                    }
                                    LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click");
                                    return;
                                }

                            }
                        }
                    }
                    else //Simple ESign
                    {
                        // For any type other than AUTHENTICATION, only a non-blank comment is
                        // required and no credentials are read.
                        if (this.cmbComments.Text.Trim().Length <= 0)
                        {
                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Comments") + "\n\r";
                            this.cmbComments.Focus();
                            return;
                        }
                        else
                        {
                            SaveComments(this.cmbComments.Text, db);
                            ESignComments = this.cmbComments.Text;
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are only logged here. DialogResult stays unset, so the dialog
                    // remains open.
                    LWErrorHandler.LogErrorToDB(ex, ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString());
                }
                finally
                {
                    // Restores the cursor that the authentication branch set to wait.
                    this.Cursor = Cursors.Default;
                }
            }
            else  // Wrapper call code
            {
                try
                {
                    // Conn is opened for the whole click so that SaveComments(…, Conn) and
                    // GetEsignReasonSetting can use it. The finally block closes it on every exit,
                    // including the early returns.
                    Conn.Open();
                    XmlNode newChild = doc.CreateNode(XmlNodeType.Element, "ESignComment", "");
                    XmlAttribute xAttrib;
                    xAttrib = doc.CreateAttribute("ApplicationID");
                    xAttrib.Value = "1";
                    newChild.Attributes.SetNamedItem(xAttrib);
                    xAttrib = doc.CreateAttribute("PrivID");
                    xAttrib.Value = "1";
                    newChild.Attributes.SetNamedItem(xAttrib);
                    xAttrib = doc.CreateAttribute("CommentDesc");
                    xAttrib.Value = this.cmbComments.Text.Replace("'", "''");
                    newChild.Attributes.SetNamedItem(xAttrib);
                    xAttrib = doc.CreateAttribute("UseTimeStamp");
                    xAttrib.Value = DateTime.Now.ToString();
                    newChild.Attributes.SetNamedItem(xAttrib);
                    xAttrib = doc.CreateAttribute("UserID");
                    xAttrib.Value = LogonInfo.UserID.ToString();
                    newChild.Attributes.SetNamedItem(xAttrib);
                    string strESignCommentString = newChild.OuterXml;

                    //If ESign type is authentication user name and password are compolsory
                    if (this.mstrESignType == "AUTHENTICATION")
                    {
                        // Same three checks as normal mode, but focus is not moved to the first
                        // empty field.
                        if (this.txtUser.Text.Trim().Length <= 0)
                        {
                            strValidationMessages = Localize.GetLocalText(0, "Enter User Name") + "\n\r";
                             
                        }
                        if (this.txtPassword.Text.Trim().Length <= 0)
                        {
                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Password") + "\n\r";
                             
                        }
                        if (this.cmbComments.Text.Trim().Length <= 0)
                        {
                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Comments") + "\n\r";
                            
                        }

                        if (strValidationMessages.Trim().Length > 0)
                        {
                            MessageBox.Show(strValidationMessages, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        else
                        {
                            this.Cursor = Cursors.WaitCursor;
                            string strAuthenticationType = "";

                            // Wrapper mode queries the system-config database given by
                            // LogonInfo.SysconfigConnectionString directly, instead of using the
                            // records cached on Load.
                            strAuthenticationType = GetAuthenticationType(LogonInfo.SysconfigConnectionString);
                            // A null or empty type is logged and sets Cancel without returning, so
                            // execution continues into the checks below with the same value.
                            if (strAuthenticationType == null || strAuthenticationType == "")
                            {
                                LWErrorHandler.LogErrorToDB("Error while connecting Sysconfig.dat database!", ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click");
                                this.DialogResult = DialogResult.Cancel;
                            }
                            if (strAuthenticationType.Trim() == "AD")
                            {
                                if (this.txtUser.Text.ToUpper().Trim().CompareTo(LogonInfo.LDAPUserID.ToUpper().Trim()) == 0)
                                    if (!IsValidUser(txtUser.Text.Trim(), txtPassword.Text.Trim()))
                                    {
                                        MessageBox.Show(Localize.GetLocalText(0, "Authentication failed. Please try again!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        // Unlike normal mode, a failed attempt here only clears
                                        // the password and leaves selection and focus unchanged.
                                        if (mintRetryCount < 3)
                                        {
                                            mintRetryCount++;
                                            txtPassword.Clear();
                                        }
                                        else
                                        {
                                            this.DialogResult = DialogResult.Cancel;
                                        }
                                        // Wrapper-mode logging passes ConnString as an extra
                                        // argument.
                                        LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click", ConnString);
                                        return;
                                    }
                                    else
                                    {
                                        if (this.cmbComments.Text.Trim().Length <= 0)
                                        {
                                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Comments") + "\n\r";	//Comment is requried
                                            this.cmbComments.Focus();
                                            return;
                                        }
                                        else
                                        {
                                            // Uses the Conn opened at the start of this click.
                                            SaveComments(this.cmbComments.Text, Conn);
                                            ESignComments = this.cmbComments.Text;	//Update ESignComments
                                            this.DialogResult = DialogResult.OK;		//Close esign dialog box
                                        }
                                    }
                                else
                                {
                                    MessageBox.Show(Localize.GetLocalText(0, "Authentication failed. Please try again!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    if (mintRetryCount < 3)
                                    {
                                        mintRetryCount++;
                                        txtPassword.Clear();
                                    }
                                    else
                                    {
                                        this.DialogResult = DialogResult.Cancel;
                                    }
                                    LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click", ConnString);
                                    return;
                                }

                            }
                            else
                            {
                                if (this.txtUser.Text.ToUpper().Trim().CompareTo(LogonInfo.UserInitials.ToUpper().Trim()) == 0)
                                {
                                    // Same comparison as ValidateUser(), differing only in how an
                                    // error is logged.
                                    if (!ValidateUser(ISWrapperCalling))
                                    {
                                        MessageBox.Show(Localize.GetLocalText(0, "Authentication failed. Please try again!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        if (mintRetryCount < 3)
                                        {
                                            mintRetryCount++;
                                            txtPassword.Clear();
                                        }
                                        else
                                        {
                                            this.DialogResult = DialogResult.Cancel;
                                        }
                                        LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click", ConnString);
                                        return;
                                    }
                                    else
                                    {
                                        if (this.cmbComments.Text.Trim().Length <= 0)
                                        {
                                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Comments") + "\n\r";	//Comment is requried
                                            this.cmbComments.Focus();
                                            return;
                                        }
                                        else
                                        {
                                            SaveComments(this.cmbComments.Text, Conn);
                                            ESignComments = this.cmbComments.Text;	//Update ESignComments
                                            this.DialogResult = DialogResult.OK;		//Close esign dialog box
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Localize.GetLocalText(0, "Authentication failed. Please try again!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    if (mintRetryCount < 3)
                                    {
                                        mintRetryCount++;
                                        txtPassword.Clear();
                                    }
                                    else
                                    {
                                        this.DialogResult = DialogResult.Cancel;
                                    }
                                    LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click", ConnString);
                                    return;
                                }

                            }
                        }
                    }
                    else //Simple ESign
                    {
                        if (this.cmbComments.Text.Trim().Length <= 0)
                        {
                            strValidationMessages = strValidationMessages + Localize.GetLocalText(0, "Enter Comments") + "\n\r";
                            this.cmbComments.Focus();
                            return;
                        }
                        else
                        {
                            SaveComments(this.cmbComments.Text, Conn);
                            ESignComments = this.cmbComments.Text;
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception on the wrapper path is logged and cancels the dialog, unlike
                    // normal mode.
                    LWErrorHandler.LogErrorToDB(ex.Message.ToString(), ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "btnOk_Click", ConnString);
                    this.DialogResult = DialogResult.Cancel;
                }
                finally
                {
                    // Closes the connection opened at the start of the try on every exit path.
                    Conn.Close();
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Also reachable through Escape, because btnCancel is the form's CancelButton and carries
        /// DialogResult.Cancel itself.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs once when the form is first shown. InitializeSyscfgValues has to run here, before
        /// any OK click, because the normal-mode GetAuthenticationType and GetLWRegGroupname read
        /// the records it caches.
        /// </summary>
        private void ESignatureAuthentication_Load(object sender, System.EventArgs e)
        {
            // Caches the registry record for LogonInfo.DatabaseName and the workstation exception.
            // The user name is only passed along when the call is retried.
            InitializeSyscfgValues(Environment.UserName, LogonInfo.DatabaseName);
            if (!ISWrapperCalling) // Actual Init code
            {
                // Localizes captions in normal mode only. Wrapper mode keeps the text set in
                // InitializeComponent.
                RefreshGUI();
                try
                {
                    // Each call runs its own SYSMGR query, and any missing or failed value reads
                    // as 0.
                    mintAllowPreviousComments  = GetEsignReasonSetting	("ALLOW_PREVIOUS_REASON");
                    mintAllowCustomComments	 =	GetEsignReasonSetting	("ALLOW_CUSTOM_REASON");
                    mintLatestReasonAtTop	 =	GetEsignReasonSetting	("AUDIT_REASON_LATEST_AT_TOP");					
                    //If ALLOW_PREVIOUS_REASON = 0 then select reason can't select else if ALLOW_PREVIOUS_REASON = 1 then select previous reason
                    if(mintAllowPreviousComments == 0 )
                    {
                        // With previous reasons off, the list is emptied, and ALLOW_CUSTOM_REASON
                        // alone decides whether typing is allowed. A value of 0 gives
                        // DropDownList, and any other value gives DropDown.
                        this.cmbComments.Items.Clear();

                        //If ALLOW_CUSTOM_REASON = 0 then user can select from cmbComments dropdown items
                        //, otherwise user can able to enter custom reason
                        if(mintAllowCustomComments == 0 ) 
                        {
                            this.cmbComments.DropDownStyle = ComboBoxStyle.DropDownList;
                        }
                        else
                        {
                            this.cmbComments.DropDownStyle = ComboBoxStyle.DropDown;
                        }
                    }
                    else
                    {	//Fill comment lookup
                        // Otherwise FillComments sets the style itself, and there only -1 allows
                        // typing.
                        FillComments();
                    }
                    //If ESign type is SIMPLE then make Password and User network id controls Visible as False(hide)
                    if (this.mstrESignType != "AUTHENTICATION")
                    {
                        // Hides the user and password panel for comment-only signatures. The OK
                        // handler then checks only the comment.
                        pnlMidAuthentication.Visible = false;
                    }
                    else
                    {
                        pnlMidAuthentication.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString());
                }
            }
            else
            {
                try
                {
                    // When previous reasons are off, wrapper mode sets no combo style, so the
                    // ComboBox default DropDown remains and typing is allowed.
                    mintAllowPreviousComments = GetEsignReasonSetting("ALLOW_PREVIOUS_REASON");
                    mintAllowCustomComments = GetEsignReasonSetting("ALLOW_CUSTOM_REASON");
                    mintLatestReasonAtTop = GetEsignReasonSetting("AUDIT_REASON_LATEST_AT_TOP");
                    //If ALLOW_PREVIOUS_REASON = 0 then select reason can't select else if ALLOW_PREVIOUS_REASON = 1 then select previous reason
                    if (mintAllowPreviousComments == 0)
                    {
                        this.cmbComments.Items.Clear();
                    }
                    else
                    {	//Fill comment lookup
                        FillComments(ISWrapperCalling);
                    }
                    //If ESign type is SIMPLE then make Password and User network id controls Visible as False(hide)
                    if (this.mstrESignType != "AUTHENTICATION")
                    {
                        pnlMidAuthentication.Visible = false;
                    }
                    else
                    {
                        pnlMidAuthentication.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex.Message.ToString(), ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "ESignatureAuthentication_Load", ConnString);
                }
            }	
            //Set the Focus to UserName(Network Id)
            this.txtUser.Focus();
        }

        /// <summary>
        /// Enter in the password box runs the OK logic directly. Marking the key handled stops the
        /// text box from processing it further.
        /// </summary>
        private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)	//If Enter key pressed, then Invoke btnOk click event
            {
                btnOk_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same Enter shortcut for the comment combo.
        /// </summary>
        private void cmbComments_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if(e.KeyChar == (char)Keys.Enter)	//If Enter key pressed, then Invoke btnOk click event
            {
                btnOk_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs after each key release so the completion sees the text that already includes the
        /// new character. Errors are logged rather than shown.
        /// </summary>
        private void cmbComments_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                AutoCompleteCombo(cmbComments, e);
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.EXCEPTION).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "cmbComments_KeyUp");
            }
        }
        #endregion

        #region " Method(s) "

        /// <summary>
        /// Normal-mode reason list. It adds a blank first item and then every REASONDESC read
        /// through db, ordered by REASONORDER, or in descending order when latest-at-top is -1.
        /// Example: reasons with orders 1, 2 and 3 and a flag of -1 list as blank, 3, 2, 1.
        /// </summary>
        private void FillComments()
        {
            DataSet dstComments = new DataSet();
            dstComments.Clear();

            DataSet dsPrevious = new DataSet();
            dsPrevious.Clear();

            try
            {
                string strUserID = LogonInfo.UserID.ToString();
                // Only -1 allows typing a custom reason. Any other value, including 1, restricts
                // the combo to its listed items.
                if (mintAllowCustomComments == -1)
                {
                    cmbComments.DropDownStyle = ComboBoxStyle.DropDown;
                }
                else
                {
                    cmbComments.DropDownStyle = ComboBoxStyle.DropDownList;
                }

                string strCommentQuery = "";
                string strLatestReasonAtTop = string.Empty;

                if (mintLatestReasonAtTop == -1)
                {
                    strLatestReasonAtTop = " DESC";
                }

                strCommentQuery = "SELECT REASONDESC FROM REASONMASTER ORDER BY REASONORDER " + strLatestReasonAtTop;

                // The blank entry sits at index 0, so the later selection starts with an empty
                // comment rather than a preset reason.
                cmbComments.Items.Add("");
                using (DataSet dataset = db.ExecuteDataSet(CommandType.Text, strCommentQuery))
                {
                    dstComments = dataset;

                    foreach (DataRow dr in dstComments.Tables[0].Rows)
                    {
                        cmbComments.Items.Add(dr.ItemArray[0].ToString());
                    }
                    
                    // The count is at least 1 because of the blank item, so index 0, the blank
                    // entry, is selected.
                    if (cmbComments.Items.Count > 0) cmbComments.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.EXCEPTION).ToString());
            }
        }

        /// <summary>
        /// Wrapper-mode reason list, read through Conn. No blank item is added, so index 0 selects
        /// the first reason and the comment starts filled in. With no rows, nothing is selected.
        /// </summary>
        private void FillComments(bool IsConnectionString)
        {
            DataSet dstComments = new DataSet();
            dstComments.Clear();

            DataSet dsPrevious = new DataSet();
            dsPrevious.Clear();

            try
            {
                if (mintAllowCustomComments == -1)
                {
                    cmbComments.DropDownStyle = ComboBoxStyle.DropDown;
                }
                else
                {
                    cmbComments.DropDownStyle = ComboBoxStyle.DropDownList;
                }

                string strCommentQuery = "";
                string strLatestReasonAtTop = string.Empty;

                if (mintLatestReasonAtTop == -1)
                {
                    strLatestReasonAtTop = " DESC";
                }

                strCommentQuery = "SELECT REASONDESC FROM REASONMASTER ORDER BY REASONORDER " + strLatestReasonAtTop;
                // Conn is opened only for the fill and closed before the rows are copied into the
                // combo.
                Conn.Open();
                OleDbDataAdapter odbDataAdapter = new OleDbDataAdapter(strCommentQuery, Conn);
                odbDataAdapter.Fill(dstComments);
                Conn.Close();

                foreach (DataRow dr in dstComments.Tables[0].Rows)
                {
                    cmbComments.Items.Add(dr.ItemArray[0].ToString()); 
                }

                if (cmbComments.Items.Count > 0) cmbComments.SelectedIndex = 0;

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "IsConnectionString",ConnString);
            }
        }

        /// <summary>
        /// Compares the typed name to LogonInfo.UserInitials ignoring case, and the password to
        /// LogonInfo.Password with a case- and culture-sensitive comparison. No server is
        /// contacted. Any exception is logged and gives false.
        /// </summary>
        private bool ValidateUser()
        {
            try
            {
                if (txtUser.Text.Equals(LogonInfo.UserInitials, StringComparison.OrdinalIgnoreCase) && LogonInfo.Password.Equals(txtPassword.Text, StringComparison.CurrentCulture))
                {
                    //return true
                    return true;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.EXCEPTION).ToString());
            }
            return false;
        }

        /// <summary>
        /// Same check as ValidateUser(), with wrapper-style logging that includes ConnString.
        /// </summary>
        private bool ValidateUser(bool IsConnectionString)
        {
            try
            {
                if (txtUser.Text.Equals(LogonInfo.UserInitials, StringComparison.OrdinalIgnoreCase) && LogonInfo.Password.Equals(txtPassword.Text, StringComparison.CurrentCulture))
                {
                    //return true
                    return true;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "ValidateUser", ConnString);
            }
            return false;
        }

        /// <summary>
        /// Binds to the domain's default naming context with the typed credentials and searches the
        /// subtree for the samAccountName. It succeeds only if one of the account's memberOf groups
        /// matches the registry's AuthenticationGroup, ignoring case. A wrong password makes
        /// FindOne fail, and the catch turns that into false. The RootDSE read sits outside the
        /// try, so its exceptions reach the caller's handler.
        /// </summary>
        private bool IsValidUser(string username, string password)
        {
            string domainName = Environment.UserDomainName;
            //Connect to AD and get root context.
            DirectoryEntry bindRoot = new DirectoryEntry("LDAP://RootDSE");
            //get the root path 
            string defaultNamingContext = bindRoot.Properties["defaultNamingContext"].Value.ToString();
            bindRoot.Dispose();

            //connect to AD with default naming context
            DirectoryEntry entry = new DirectoryEntry("LDAP://" + defaultNamingContext, username, password);
            DirectorySearcher searcher = new DirectorySearcher(entry);
            searcher.SearchRoot = entry;
            // The user name is inserted into the LDAP filter as typed.
            searcher.Filter = string.Format("(samAccountName={0})", username);
            searcher.SearchScope = SearchScope.Subtree;
            bool isExist = false;

            try
            {
                //Get the security group. This is set at system config
                SearchResult results = searcher.FindOne();

                // An empty group name rejects every user, so directory signing requires the cached
                // registry record to carry an AuthenticationGroup.
                string groupName = GetLWRegGroupname();
                //GroupName not present in the system config, so nor further processing required.
                if (groupName.CompareTo("") == 0)
                {
                    return false;
                }

                ResultPropertyValueCollection resultCol = results.Properties["memberOf"];
                // Each memberOf value is a distinguished name, and the code compares the text
                // between its first '=' and the next ','. Example: CN=Signers,OU=Groups,DC=example
                // yields Signers.
                if (resultCol.Count > 0)
                {
                    //Get the group memeber list of AD user.
                    foreach (object objCol in resultCol)
                    {
                        //Check the user group with the group in the sysconfig. This is mandatory to do login.
                        if (objCol.ToString().Split('=')[1].Split(',')[0].Trim().ToString().Equals(groupName.Trim().ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            isExist = true;
                            break;
                        }
                    }
                }
                // Both a found account and a matching group are required for success.
                if ((results != null) & isExist)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, ((int)Error.SECURITY_LEVEL.SecurityRisk).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString());
                return false;

            }
        }
		
        /// <summary>
        /// Returns the cached registry's AuthenticationGroup, or an empty string when no registry
        /// record was loaded.
        /// </summary>
        private string GetLWRegGroupname()
        {
            string strGroupName = string.Empty;
            try
            {
                if (theLWRegistry != null)
                {
                    strGroupName = theLWRegistry.AuthenticationGroup;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, ((int)Error.SECURITY_LEVEL.SecurityRisk).ToString(), ((int)Error.LOG_TYPE.EXCEPTION).ToString());
            }
            return strGroupName;
        }

        /// <summary>
        /// Prefers the workstation exception's WSRegistryValue when it is for the current database
        /// and has the code AUTHENTICATIONSINGLESIGNON. When that gives null or empty, it uses the
        /// registry's AuthenticationType. It returns null when neither is available or an exception
        /// was logged.
        /// </summary>
        private string GetAuthenticationType()
        {
            string databaseName = "";
            string result = null;
            try
            {
                // On the logon form the database name is trimmed before the comparison. Elsewhere
                // it is compared as stored, so any padding has to match the workstation record
                // exactly.
                if (LogonInfo.IsLogonForm)
                {
                    if (LogonInfo.DatabaseName != null)
                        databaseName = (LogonInfo.DatabaseName).Trim();
                }
                else
                {
                    databaseName = LogonInfo.DatabaseName;
                }

                if (theLWWorkstationException != null && theLWWorkstationException.DatabaseName.Equals(databaseName) && theLWWorkstationException.WSExceptionCode.Equals("AUTHENTICATIONSINGLESIGNON"))
                {
                    result = theLWWorkstationException.WSRegistryValue;
                }

                if (string.IsNullOrEmpty(result) && theLWRegistry != null)
                {
                    result = theLWRegistry.AuthenticationType;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, ((int)Error.SECURITY_LEVEL.SecurityRisk).ToString(), ((int)Error.LOG_TYPE.WARNING).ToString());
            }
            return result;
        }

        /// <summary>
        /// Opens its own OleDb connection to the config database and looks for an
        /// AUTHENTICATIONTYPE workstation exception for this machine and database. Failing that, it
        /// reads AUTHENTICATIONTYPE from LWREGISTRY. On any exception it logs, sets DialogResult to
        /// Cancel, and returns whatever it had found so far, or null.
        /// </summary>
        private string GetAuthenticationType(string DBConnectinstring)
        {
            string strQuery = "";
            string databaseName = "";
            object authenticationType = null;
            DataSet dstSysconfig = new DataSet();
            try
            {
                OleDbConnection con = new OleDbConnection(DBConnectinstring);
                con.Open();
                databaseName = LogonInfo.DatabaseName;
                // OleDb parameters are positional ? markers, so the AddWithValue calls must stay
                // in order: machine name first, then database name.
                strQuery = "SELECT * FROM WorkstationExceptions WHERE WorkstationID=? AND DatabaseName=? AND WSExceptionCode='AUTHENTICATIONTYPE'";
                OleDbDataAdapter odbDataAdapter = new OleDbDataAdapter(strQuery, con);
                odbDataAdapter.SelectCommand.Parameters.AddWithValue("WorkstationID", Environment.MachineName);
                odbDataAdapter.SelectCommand.Parameters.AddWithValue("DatabaseName", databaseName ?? string.Empty);
                odbDataAdapter.Fill(dstSysconfig);
                // If several workstation rows match, the loop leaves the last one in authenticationType. When no
                // row matches, authenticationType stays null and the LWREGISTRY value is used instead.
                foreach (DataRow dr in dstSysconfig.Tables[0].Rows)
                {
                    authenticationType = dr["WSRegistryValue"].ToString();
                }
                // A matching workstation row returns its value and skips the registry query.
                if (authenticationType != null)
                {
                    con.Close();
                    return authenticationType.ToString();
                }
                strQuery = "SELECT AUTHENTICATIONTYPE FROM LWREGISTRY WHERE DATABASENAME = ?";
                Cmd = new OleDbCommand(strQuery, con);
                Cmd.CommandType = CommandType.Text;
                Cmd.Parameters.AddWithValue("DATABASENAME", databaseName ?? string.Empty);
                // When no LWREGISTRY row matches, ExecuteScalar returns null and ToString throws,
                // so control reaches the catch with a null result.
                authenticationType = Cmd.ExecuteScalar().ToString();
                con.Close();
                return authenticationType.ToString();
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, ((int)Error.SECURITY_LEVEL.SecurityRisk).ToString(), ((int)Error.LOG_TYPE.WARNING).ToString());
                //Cancel the esignature if system config value is null, failed to connect to system config value.
                this.DialogResult = DialogResult.Cancel;
                return authenticationType == null ? null : authenticationType.ToString();
            }
        }

        /// <summary>
        /// Exact-text lookup of a reason through db. Single quotes are doubled so the text fits
        /// inside the SQL literal, and null is treated as empty. Errors are logged and reported as
        /// not found.
        /// </summary>
        private bool IsCommentExist(string strComment, Database theConnection)
        {
            string strCommentQuery = string.Empty;
            try
            {
                strCommentQuery = "SELECT REASONID FROM REASONMASTER WHERE REASONDESC = '" + (strComment ?? string.Empty).Replace("'", "''") + "'";

                object reasonId = theConnection.ExecuteScalar(CommandType.Text, strCommentQuery);

                if (reasonId != null && reasonId != DBNull.Value)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.EXCEPTION).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "IsCommentExist");
            }
            return false;
        }

        /// <summary>
        /// Runs on the caller's connection, which must already be open. The positional ? parameter
        /// carries the text unchanged.
        /// </summary>
        private bool IsCommentExist(string strComment, OleDbConnection theConnection)
        {
            string strCommentQuery = string.Empty;
            try
            {
                strCommentQuery = "SELECT REASONID FROM REASONMASTER WHERE REASONDESC = ?";

                OleDbCommand cmd = new OleDbCommand(strCommentQuery, theConnection);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("REASONDESC", strComment ?? string.Empty);
                object reasonId = cmd.ExecuteScalar();

                if (reasonId != null && reasonId != DBNull.Value)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.EXCEPTION).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "IsCommentExist");
            }
            return false;
        }

        /// <summary>
        /// Adds the reason only when SAVE_CUSTOM_REASON is non-zero and the same text is not
        /// already stored. The inserted text is read from cmbComments.Text, which every caller also
        /// passes as strComment.
        /// </summary>
        private void SaveComments(string strComment, Database theConnection)
        {
            string strCommentQuery = string.Empty;
            try
            {
                if (GetEsignReasonSetting("SAVE_CUSTOM_REASON") != 0)
                {
                    if (!IsCommentExist(strComment, theConnection))
                    {
                        //Next reason order is the count of existing reasons plus one
                        int nMaxIndex = Convert.ToInt32(theConnection.ExecuteScalar(CommandType.Text, "SELECT COUNT(ReasonID) FROM REASONMASTER")) + 1;
                        // Example: with 4 reasons stored, the new row gets ReasonOrder 5.
                        // LWAuthenticateUtility.QueryDateTime formats the timestamp literal for
                        // LogonInfo.DatabaseType.
                        strCommentQuery = "INSERT INTO REASONMASTER (ReasonDesc,UseTimeStamp,ReasonOrder) VALUES ('" + cmbComments.Text.Replace("'", "''") + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + "," + nMaxIndex + ")";
                        theConnection.ExecuteNonQuery(CommandType.Text, strCommentQuery);
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.EXCEPTION).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "SaveComments");
            }
        }

        /// <summary>
        /// Expects Conn to be open already, as btnOk_Click ensures. GetEsignReasonSetting finds it
        /// open and leaves it that way.
        /// </summary>
        private void SaveComments(string strComment, OleDbConnection theConnection)
        {
            string strCommentQuery = string.Empty;
            try
            {
                if (GetEsignReasonSetting("SAVE_CUSTOM_REASON") != 0)
                {
                    if (!IsCommentExist(strComment, theConnection))
                    {
                        strCommentQuery = "SELECT COUNT(ReasonID) FROM REASONMASTER";
                        OleDbCommand cmd = new OleDbCommand(strCommentQuery, theConnection);
                        cmd.CommandType = CommandType.Text;
                        // Example: COUNT returning 4 gives the new reason ReasonOrder 5.
                        int nMaxIndex = Convert.ToInt32(cmd.ExecuteScalar()) + 1;
                        strCommentQuery = "INSERT INTO REASONMASTER (ReasonDesc,UseTimeStamp,ReasonOrder) VALUES (?," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + "," + nMaxIndex + ")";
                        cmd = new OleDbCommand(strCommentQuery, theConnection);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("ReasonDesc", cmbComments.Text);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(), ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.EXCEPTION).ToString(), this.Name, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ESignDialog", "SaveComments");
            }
        }

        /// <summary>
        /// Reads SYSMGRBVAL for the option name from SYSMGR and converts it to an int. A missing
        /// row, DBNull or any error yields 0. Example: ALLOW_CUSTOM_REASON stored as -1 returns -1.
        /// </summary>
        private int GetEsignReasonSetting(string strEsignReason)
        {
            string strQuery = string.Empty;
            int nAllow = 0;
            try
            {
                strQuery = "SELECT SYSMGRBVAL FROM SYSMGR WHERE  SYSMGROPT = '" + strEsignReason + "'";
                if (!ISWrapperCalling) // For normal esign
                {
                    // Normal mode creates a fresh Database on every call and stores it in db,
                    // replacing the one made by the constructor.
                    db = LogonInfo.CreateDatabase();
                    object settingValue = db.ExecuteScalar(CommandType.Text, strQuery);
                    if (settingValue != DBNull.Value && settingValue != null)
                        nAllow = Convert.ToInt32(settingValue);
                }
                else // For wrapper esign
                {
                    DataSet dsSet = new DataSet();
                    // Remembers the connection state so that a call made while btnOk_Click holds
                    // Conn open does not close it before SaveComments inserts.
                    bool wasClosed = Conn.State == ConnectionState.Closed;
                    if (wasClosed) Conn.Open();
                    OleDbDataAdapter odbDataAdapter = new OleDbDataAdapter(strQuery, Conn);
                    odbDataAdapter.Fill(dsSet);
                    if (wasClosed) Conn.Close();
                    // No row leaves 0. A DBNull value makes Convert throw, and the catch also
                    // leaves 0.
                    if (dsSet.Tables[0].Rows.Count > 0)
                    {
                        nAllow = Convert.ToInt32(dsSet.Tables[0].Rows[0]["SYSMGRBVAL"]);
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, ((int)Error.SECURITY_LEVEL.Critical).ToString(), ((int)Error.LOG_TYPE.EXCEPTION).ToString());
            }
            return nAllow;
        }

        //For refreshing the form labels and UI controls on Language change time
        private void RefreshGUI()
        {
            this.Text = Localize.GetLocalText(9391, "PRILETOR") + " - " + Localize.GetLocalText(0, "ESignature Authentication");
            this.lblComment.Text = Localize.GetLocalText(0, "ESignature required for");
            this.lblUser.Text = Localize.GetLocalText(3267, "User");
            this.lblPassword.Text = Localize.GetLocalText(3948, "Password");
            this.lblComments.Text = Localize.GetLocalText(434, "Comments");
            this.btnOk.Text = Localize.GetLocalText(3, "OK");
            this.btnCancel.Text = Localize.GetLocalText(2, "Cancel");
            this.chkApplyToAll.Text = Localize.GetLocalText(0, "Apply to All");
        }

        private void pnlbottomButtons_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Completes the typed prefix with the first matching item and selects the added tail, so
        /// further typing replaces it. Navigation and delete keys return early so the user can back
        /// out of a completion. Example: typing Rev with an item Review sets the text to Review
        /// with view selected.
        /// </summary>
        private void AutoCompleteCombo(ComboBox cbo, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Back:
                    case Keys.Tab:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.Delete:
                        e.Handled = true;
                        return;
                }
                string txt = cbo.Text;
                // FindString matches prefixes ignoring case, but the typed part keeps its own
                // casing because txt is put back in front.
                int match = cbo.FindString(txt);
                // Blank text targets the last item instead. With an empty list that gives -1, and
                // nothing changes.
                if (txt.Trim().Length == 0)//sets the preselected index to null if the textbox is empty. 
                    match = cbo.Items.Count - 1;

                if (match >= 0)
                {
                    object item = cbo.Items[match];
                    string text = cbo.GetItemText(item);
                    if (text.Trim().Length > 0)
                    {
                        // The typed length is the split point: the matched item's characters after
                        // it become the selected tail.
                        string remaining = text.Substring(txt.Length);
                        cbo.Text = txt.ToString() + remaining.ToString();
                        cbo.SelectionStart = txt.Length;
                        cbo.SelectionLength = remaining.Length;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches the registry detail for databaseName and the workstation exception for
        /// LogonInfo.WorkStationName from the authentication proxy. Nothing is loaded when the
        /// proxy is null. Faults are logged, and the two fields keep their previous values.
        /// </summary>
        private void InitializeSyscfgValues(string userName, string databaseName)
        {
            try
            {
                if (LogonInfo.TheAuthenticationProxy != null)
                {
                    theLWRegistry = LogonInfo.TheAuthenticationProxy.GetRegistryDetail(databaseName);
                    theLWWorkstationException = LogonInfo.TheAuthenticationProxy.GetWorkstationException(LogonInfo.WorkStationName);
                }
            }
            catch (FaultException<LWError> ex)
            {
                // The typed fault carries the service's error details, which are logged under the
                // application, assembly, class and method names it reports.
                LWError lwerror = ex.Detail;
                if (lwerror != null)
                    LWErrorHandler.LogErrorToDB(lwerror.ErrorMessage, ((int)Error.SECURITY_LEVEL.SecurityRisk).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString(), lwerror.ApplicationName, lwerror.AssemblyName, lwerror.AssemblyVersion, lwerror.ClassName, lwerror.MethodName);
            }
            catch (FaultException ex)
            {
                // The more specific fault handlers must stay above the CommunicationException
                // handler, because these types derive from it. C# rejects a catch placed after one
                // for its base type.
                LWErrorHandler.LogErrorToDB(ex, ((int)Error.SECURITY_LEVEL.SecurityRisk).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString());
            }
            catch (CommunicationObjectFaultedException ex)
            {
                LWErrorHandler.LogErrorToDB(ex, ((int)Error.SECURITY_LEVEL.SecurityRisk).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString());
            }
            catch (CommunicationException ex)
            {
                // A communication failure triggers a reconnect. When the reconnect reports
                // success, the whole load is retried by recursion through
                // LogonInfo.TheAuthenticationProxy.
                ConnectPlatformService connectService = ConnectPlatformService.CreateInstance();

                ILWAuthentication connectAuthenticationService;
                bool isServiceConnected = connectService.ConnectAuthenticationService(out connectAuthenticationService);
                if (isServiceConnected)
                {
                    InitializeSyscfgValues(userName, databaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, ((int)Error.SECURITY_LEVEL.SecurityRisk).ToString(), ((int)Error.LOG_TYPE.SYSTEM).ToString());
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region " Dispose "

        /// <summary>
        /// Disposes the component container created with the form before disposing the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton, so Escape also closes the
        /// dialog with Cancel.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Has no DialogResult of its own, so the dialog stays open until btnOk_Click sets one.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel pnlbottomButtons;
        private System.Windows.Forms.Panel pnlTopReason;
        private System.Windows.Forms.Label lblComment;
        /// <summary>
        /// MaxLength is 50, so typed reasons are capped at 50 characters.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbComments;
        private System.Windows.Forms.Label lblComments;
        /// <summary>
        /// Visible only for the AUTHENTICATION type, as set on Load.
        /// </summary>
        private System.Windows.Forms.Panel pnlMidAuthentication;
        private System.Windows.Forms.TextBox txtUser;
        /// <summary>
        /// PasswordChar masks the input, and MaxLength 0 sets no designer length cap.
        /// </summary>
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUser;
        /// <summary>
        /// Shows the ReasonForESign passed to the constructor, and AutoEllipsis shortens text that
        /// does not fit.
        /// </summary>
        private System.Windows.Forms.Label lblReasonForEsign;
        /// <summary>
        /// Read once at the start of every OK click into ESignApplyToAll.
        /// </summary>
        private System.Windows.Forms.CheckBox chkApplyToAll;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESignDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlbottomButtons = new System.Windows.Forms.Panel();
            this.chkApplyToAll = new System.Windows.Forms.CheckBox();
            this.pnlTopReason = new System.Windows.Forms.Panel();
            this.lblReasonForEsign = new System.Windows.Forms.Label();
            this.lblComment = new System.Windows.Forms.Label();
            this.cmbComments = new System.Windows.Forms.ComboBox();
            this.lblComments = new System.Windows.Forms.Label();
            this.pnlMidAuthentication = new System.Windows.Forms.Panel();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.pnlbottomButtons.SuspendLayout();
            this.pnlTopReason.SuspendLayout();
            this.pnlMidAuthentication.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(554, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(473, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlbottomButtons
            // 
            this.pnlbottomButtons.Controls.Add(this.chkApplyToAll);
            this.pnlbottomButtons.Controls.Add(this.btnCancel);
            this.pnlbottomButtons.Controls.Add(this.btnOk);
            this.pnlbottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlbottomButtons.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlbottomButtons.Location = new System.Drawing.Point(0, 113);
            this.pnlbottomButtons.Name = "pnlbottomButtons";
            this.pnlbottomButtons.Size = new System.Drawing.Size(634, 36);
            this.pnlbottomButtons.TabIndex = 4;
            this.pnlbottomButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlbottomButtons_Paint);
            // 
            // chkApplyToAll
            // 
            this.chkApplyToAll.AutoSize = true;
            this.chkApplyToAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkApplyToAll.Location = new System.Drawing.Point(21, 12);
            this.chkApplyToAll.Name = "chkApplyToAll";
            this.chkApplyToAll.Size = new System.Drawing.Size(78, 17);
            this.chkApplyToAll.TabIndex = 3;
            this.chkApplyToAll.Text = "Apply to All";
            this.chkApplyToAll.UseVisualStyleBackColor = true;
            // 
            // pnlTopReason
            // 
            this.pnlTopReason.Controls.Add(this.lblReasonForEsign);
            this.pnlTopReason.Controls.Add(this.lblComment);
            this.pnlTopReason.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopReason.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTopReason.Location = new System.Drawing.Point(0, 0);
            this.pnlTopReason.Name = "pnlTopReason";
            this.pnlTopReason.Size = new System.Drawing.Size(634, 26);
            this.pnlTopReason.TabIndex = 15;
            // 
            // lblReasonForEsign
            // 
            this.lblReasonForEsign.AutoEllipsis = true;
            this.lblReasonForEsign.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReasonForEsign.Location = new System.Drawing.Point(116, 4);
            this.lblReasonForEsign.Margin = new System.Windows.Forms.Padding(3);
            this.lblReasonForEsign.Name = "lblReasonForEsign";
            this.lblReasonForEsign.Size = new System.Drawing.Size(500, 13);
            this.lblReasonForEsign.TabIndex = 20;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComment.Location = new System.Drawing.Point(4, 4);
            this.lblComment.Margin = new System.Windows.Forms.Padding(3);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(115, 13);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "ESignature required for";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbComments
            // 
            this.cmbComments.DropDownHeight = 150;
            this.cmbComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbComments.FormattingEnabled = true;
            this.cmbComments.IntegralHeight = false;
            this.cmbComments.ItemHeight = 13;
            this.cmbComments.Location = new System.Drawing.Point(108, 92);
            this.cmbComments.MaxLength = 50;
            this.cmbComments.Name = "cmbComments";
            this.cmbComments.Size = new System.Drawing.Size(521, 21);
            this.cmbComments.TabIndex = 2;
            this.cmbComments.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbComments_KeyPress);
            this.cmbComments.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmbComments_KeyUp);
            // 
            // lblComments
            // 
            this.lblComments.AutoSize = true;
            this.lblComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComments.Location = new System.Drawing.Point(4, 95);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(56, 13);
            this.lblComments.TabIndex = 5;
            this.lblComments.Text = "Comments";
            // 
            // pnlMidAuthentication
            // 
            this.pnlMidAuthentication.Controls.Add(this.txtUser);
            this.pnlMidAuthentication.Controls.Add(this.txtPassword);
            this.pnlMidAuthentication.Controls.Add(this.lblPassword);
            this.pnlMidAuthentication.Controls.Add(this.lblUser);
            this.pnlMidAuthentication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlMidAuthentication.Location = new System.Drawing.Point(0, 25);
            this.pnlMidAuthentication.Name = "pnlMidAuthentication";
            this.pnlMidAuthentication.Size = new System.Drawing.Size(469, 67);
            this.pnlMidAuthentication.TabIndex = 0;
            // 
            // txtUser
            // 
            this.txtUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUser.Location = new System.Drawing.Point(108, 10);
            this.txtUser.MaxLength = 100;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(185, 20);
            this.txtUser.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(108, 38);
            this.txtPassword.MaxLength = 0;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(185, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(4, 42);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUser.Location = new System.Drawing.Point(4, 13);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(32, 13);
            this.lblUser.TabIndex = 1;
            this.lblUser.Text = "User ";
            // 
            // ESignDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(634, 149);
            this.Controls.Add(this.pnlMidAuthentication);
            this.Controls.Add(this.cmbComments);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.pnlTopReason);
            this.Controls.Add(this.pnlbottomButtons);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ESignDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PRILETOR - ESignature Authentication";
            this.Load += new System.EventHandler(this.ESignatureAuthentication_Load);
            this.pnlbottomButtons.ResumeLayout(false);
            this.pnlbottomButtons.PerformLayout();
            this.pnlTopReason.ResumeLayout(false);
            this.pnlTopReason.PerformLayout();
            this.pnlMidAuthentication.ResumeLayout(false);
            this.pnlMidAuthentication.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
