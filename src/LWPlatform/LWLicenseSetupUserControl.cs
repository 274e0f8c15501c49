using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using System.Xml.Linq;

namespace LWPlatform
{
    /// <summary>
    /// 
    /// LWPlatform - Framework Class Library
    /// 
    /// LWLicenseSetupUserControl
    /// 
    /// </summary>
    public class LWLicenseSetupUserControl : UserControl
    {
        /// <summary>
        /// This Datatable variable used to store list of Sites, Users and mode
        /// </summary>
        private DataTable dtSites, dtUsers, dtMode;
        /// <summary>
        /// This int variable used to store the selected cell value
        /// </summary>
        private int selectedCellValue;
        /// <summary>
        /// This Database variable used to store the Database connection information
        /// </summary>
        private Database theConnection;
        /// <summary>
        /// XMLDocument variable to handle the License Saved information
        /// </summary>
        private XmlDocument objXMLDocument;
        /// <summary>
        /// List variable to handle the list of sites
        /// </summary>
        private List<string> objSiteList;
        /// <summary>
        /// StringBuilder variable to handle the SQL commands
        /// </summary>
        private StringBuilder cmdString;
        /// <summary>
        /// Boolean variable used to handle the configuration is exist in the Database
        /// </summary>
        private Boolean bConfigExist;

        /// <summary>
        /// This delegate event is used to throw the click information to outside, 
        /// which allows the user to carry out additional things when the button is clicked on UC
        /// </summary>
        public event EventHandler<LWLicenseSetupUserControlEventArgs> OnLicenseSetupButtonClick;

        /// <summary>
        /// This Database variable used to create the Database connection information
        /// </summary>
        public Database TheConnection
        {
            // When nothing is set before the control first becomes visible, VisibleChanged fills
            // this through LogonInfo.CreateDatabase.
            get
            {
                return theConnection;
            }
            set
            {
                theConnection = value;
            }
        }

        /// <summary>
        ///  Default Constructor to Initialize UI controls
        /// </summary>
        public LWLicenseSetupUserControl()
        {
            // InitializeComponent
            InitializeComponent();
        }

        /// <summary>
        ///  Method to get Site list
        /// </summary>
        /// <returns>returns list of sites</returns>
        private List<string> GetSiteList()
        {
            List<string> objSitelist = new List<string>();
            cmdString = new StringBuilder();

            try
            {
                // SQL query to get sites from picklist table
                cmdString.Append("SELECT  PLITEM FROM PICKLISTS WHERE PLNAME = 'USER_SITES' AND PLITEMNO >0");

                // pass SQL query 
                using (IDataReader idrSite = theConnection.ExecuteReader(CommandType.Text, cmdString.ToString()))
                {
                    if (idrSite != null)
                    {
                        // read datas
                        while (idrSite.Read())
                        {
                            // Convert.ToString turns a NULL PLITEM into an empty string, which
                            // still becomes a site column.
                            objSitelist.Add(Convert.ToString(idrSite["PLITEM"]));
                        }

                        // close idatareader
                        idrSite.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString());
            }

            // On failure, whatever was read before the error is returned, possibly nothing. An
            // empty list produces no site columns.
            return objSitelist;
        }

        /// <summary>
        ///  Method to get User list
        /// </summary>
        /// <returns>returns list of users</returns>
        private DataTable GetUserList()
        {
            DataTable objDtUser = null;
            cmdString = new StringBuilder();

            try
            {
                //SQL query to get users from USERS table
                if (LogonInfo.DatabaseType.Trim().ToUpperInvariant().Equals("ORACLE"))
                {
                    cmdString.Append("SELECT UNUMBER, TITLE,FIRSTNAME,LASTNAME,UGROUP,USER_SITE,USER_CLASS FROM USERHEAD WHERE CURRENT_STATE = 'ACTIVE' ORDER BY FIRSTNAME");
                }
                else
                {
                    cmdString.Append("SELECT UNUMBER, TITLE,FIRSTNAME,LASTNAME,UGROUP,USER_SITE,USER_CLASS FROM USERHEAD WHERE CURRENT_STATE = 'ACTIVE' ORDER BY FIRSTNAME");
                }

                using (DataSet dsUserdata = theConnection.ExecuteDataSet(CommandType.Text, cmdString.ToString()))
                {
                    if (dsUserdata.Tables.Count > 0)
                    {
                        // Only the first result table is used. The method returns null when the
                        // query fails or returns no table.
                        objDtUser = dsUserdata.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                           Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                           Error.LOG_TYPE.ERROR.ToString());
            }
            
            return objDtUser;
        }

        /// <summary>
        /// This method is used to populate sites and users information while opening a user control
        /// </summary>
        private void PopulateData()
        {
            try
            {
                // get the site list from plicklist
                objSiteList = GetSiteList();
                // Get data from SITECONFIG XML data, if the record not, created default XML
                objXMLDocument = GetData();

                // Add the Mode
                // get the session types from XML data
                XmlNodeList xmlData = objXMLDocument.SelectNodes("SITELICENSE/SESSIONTYPES/SESSIONTYPE");

                // Creating column for Mode
                DataColumn tblMode = new DataColumn("Mode");
                // dtMode must be freshly created by the caller, because these three columns are
                // added on every call.
                dtMode.Columns.Add(tblMode);

                // Creating column for DisplayModeText
                tblMode = new DataColumn("DisplayModeText");
                dtMode.Columns.Add(tblMode);

                // Creating column for OptionCode
                tblMode = new DataColumn("OptionCode");
                dtMode.Columns.Add(tblMode);

                // insert the xml data node data to row
                foreach (XmlNode varNode in xmlData)
                {
                    DataRow drMode = dtMode.NewRow();
                    // NAME, DISPLAYTEXT and OPTIONCODE are all required on each SESSIONTYPE. A
                    // missing one gives a null node and a NullReferenceException, which reaches
                    // VisibleChanged and is logged there.
                    drMode["Mode"] = varNode.Attributes.GetNamedItem("NAME").Value;
                    drMode["DisplayModeText"] = varNode.Attributes.GetNamedItem("DISPLAYTEXT").Value;
                    drMode["OptionCode"] = varNode.Attributes.GetNamedItem("OPTIONCODE").Value;
                    dtMode.Rows.Add(drMode);
                }

                // Populate the sites and users grid
                PopulateSites();
                // PopulateSites logs its own failures, so the user grid is still filled when the
                // site grid fails.
                PopulateUsers();
            }
            catch
            {
                // rollback the exception
                throw;
            }
        }

        /// <summary>
        /// Method to populate the site grid
        /// </summary>
        private void PopulateSites()
        {
            Int32 iLicense = 0;
            string strCounter = string.Empty;
            Boolean bSiteBased = false;

            // Event is unhandled for the first time while populate the sites
            dgvSites.CellValueChanged -= new DataGridViewCellEventHandler(dgvSites_CellValueChanged);

            // CellValueChanged is detached while the grid is filled, so the values set here do not
            // trigger the recalculation and the over-allocation message. The finally block
            // reattaches it even when loading fails.
            try
            {
                dgvSites.Rows.Clear();

                // load the grid with session types and total and floating
                for (int intPopulateSites = 0; intPopulateSites < dtMode.Rows.Count; intPopulateSites++)
                {
                    // One row per SESSIONTYPE, in document order. GenerateGrid and
                    // UpdateSessionSites both pair rows with session types by this index.
                    int iRowIndex = dgvSites.Rows.Add();
                    dgvSites.Rows[iRowIndex].Cells[0].Value = Convert.ToString(dtMode.Rows[intPopulateSites]["DisplayModeText"]);

                    // Initialize with empty value before get the option code information
                    iLicense = 0;

                    // get the option code information from LWLIcense class
                    LWLicense.getOptCodeInforamtion(Convert.ToString(dtMode.Rows[intPopulateSites]["OptionCode"]), out strCounter, out bSiteBased, out iLicense);
                    // Floating and Total both start at the licence count for the option code.
                    // SetGridData then takes off what the sites hold.
                    dgvSites.Rows[iRowIndex].Cells["Floating"].Value = iLicense;
                    dgvSites.Rows[iRowIndex].Cells["Total"].Value = iLicense;
                }

                // Dynamically generate the grid with site list and assign value
                GenerateGrid();

                // Calculate and bind the total license and allocated.
                SetGridData();
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString());
            }
            finally
            {
                // add event again
                dgvSites.CellValueChanged += new DataGridViewCellEventHandler(dgvSites_CellValueChanged);
            }
        }

        /// <summary>
        /// This method is to generate dynamic grid with site list from picklist
        /// </summary>
        private void GenerateGrid()
        {
            try
            {
                DataGridViewTextBoxColumn txtColumn;
                int iCounter = 0;
                foreach (string lstItem in objSiteList)
                {
                    // Dynamically create the two clumns with text box for the grid
                    txtColumn = new DataGridViewTextBoxColumn();
                    // Name drops spaces while HeaderText keeps the picklist text, so "North Site"
                    // becomes Name "NorthSite".
                    txtColumn.Name = lstItem.ToString().Replace(" ", "");
                    txtColumn.HeaderText = lstItem.ToString();

                    // Check the grid contain the column
                    if (!dgvSites.Columns.Contains(txtColumn.Name))
                    {
                        // Add the grid column to Datagridview at specified position
                        dgvSites.Columns.Insert(iCounter + 1, txtColumn);
                    }

                    // iterate to add value to grid
                    for (int iSites = 0; iSites < dtMode.Rows.Count; iSites++)
                    {
                        // Load zero as value
                        dgvSites.Rows[iSites].Cells[txtColumn.Name].Value = 0;
                    }

                    // parse the xml and get the specified nodes to bind the grid
                    XDocument doc = XDocument.Parse(objXMLDocument.OuterXml.ToString());

                    // get the xml columns by using linq
                    // Query the document via LINQ to get the inner license information
                    var Names =
                        from node1 in doc.Descendants("USERSITES").Descendants("USERSITE")
                        where node1.Attribute("NAME").Value.Equals(txtColumn.Name.ToUpper())
                        select node1;

                    // foreach loop to assign values from xml to grid
                    foreach (var xAttri in Names)
                    {
                        // Get the attribute names from XML nodes
                        var lstOrders =
                            from order in xAttri.Elements("USERCLASS")
                            select order;

                        int iUserClassCounter = 0;

                        // load the value from xml to grid
                        foreach (var xOrd in lstOrders)
                        {
                            // Counts are matched by position. The nth USERCLASS of a site fills
                            // mode row n, so USERCLASS order in the stored XML must follow
                            // SESSIONTYPE order.
                            dgvSites.Rows[iUserClassCounter].Cells[txtColumn.Name].Value = xOrd.Attribute("COUNT").Value;
                            iUserClassCounter += 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here means SetGridData never runs. PopulateSites logs the error, and
                // Floating keeps the raw licence count.
                throw ex;
            }
        }

        /// <summary>
        /// This method is used to bind data programmatically in the grid 
        /// and check total number of license less/equals than provided by the filter CODES 
        /// </summary>
        private void SetGridData()
        {
            try
            {
                // counter total and fl handle the total and floating license
                int iFl = 0, iTotal = 0;
                // icolsum: handle the sum value of site
                int iColSum = 0, dif = 0;
                // Calculate and find the floating from total and, calculate and assign float for each license type
                for (int iRows = 0; iRows < dgvSites.Rows.Count; iRows++)
                {
                    // Get total value which is configured earlier
                    iTotal = Convert.ToInt32(dgvSites.Rows[iRows].Cells["Total"].Value.ToString());
                    // Get floating value which is configured earlier
                    iFl = Convert.ToInt32(dgvSites.Rows[iRows].Cells["Floating"].Value.ToString());

                    // Loop and handle all grid columns individually
                    for (int iCols = 1; iCols < dgvSites.Columns.Count; iCols++)
                    {
                        if (!dgvSites.Columns[iCols].Name.Equals("Sites")
                            && !dgvSites.Columns[iCols].Name.Equals("Total")
                            && !dgvSites.Columns[iCols].Name.Equals("Floating"))
                        {
                            // Calculate the sum vslue from user class of each site
                            iColSum += Convert.ToInt32(dgvSites.Rows[iRows].Cells[iCols].Value.ToString());
                        }
                    }

                    // coditional if statement to populate the floating and allocated when total is greate than user class, vice versa.
                    ////in our case fl is floating
                    if (iColSum == 0)
                    {
                        // With nothing allocated to any site, the whole Total floats.
                        iFl = iTotal;
                    }
                    else if (iColSum == iTotal)
                    {
                        iFl = 0;
                    }
                    else if (iColSum < iTotal)
                    {
                        // Floating is whatever Total the sites leave unallocated. For example,
                        // Total 10 with sites of 3 and 4 gives Floating 3.
                        iFl = iTotal - iColSum;
                    }
                    else if (iColSum > iTotal)
                    {
                        // When the sites ask for more than Total, the site column at index 1 is
                        // kept, capped at Total, and the later site columns are trimmed left to
                        // right until the sum fits. For example, with Total 10 and sites of 6, 3
                        // and 5 (sum 14), dif starts at 4. The 3 fits and leaves 1, and the 5 is
                        // cut to 1, giving 6, 3, 1 and Floating 0.
                        dif = iTotal - Convert.ToInt32(dgvSites.Rows[iRows].Cells[1].Value.ToString());
                        if (dif < 0)
                        {
                            dgvSites.Rows[iRows].Cells[1].Value = iTotal;
                            dif = 0;
                        }

                        // The scan starts at 2 because index 1 was settled through dif just above.
                        for (int iCols = 2; iCols < dgvSites.Columns.Count; iCols++)
                        {
                            if (!dgvSites.Columns[iCols].Name.Equals("Sites")
                                    && !dgvSites.Columns[iCols].Name.Equals("Total")
                                    && !dgvSites.Columns[iCols].Name.Equals("Floating"))
                            {
                                if (dif == 0)
                                {
                                    dgvSites.Rows[iRows].Cells[iCols].Value = 0;
                                    dif = 0; iFl = 0;
                                }
                                else if (dif > Convert.ToInt32(dgvSites.Rows[iRows].Cells[iCols].Value.ToString()))
                                {
                                    dif = dif - Convert.ToInt32(dgvSites.Rows[iRows].Cells[iCols].Value.ToString());
                                    iFl = dif;
                                }
                                else if (dif < Convert.ToInt32(dgvSites.Rows[iRows].Cells[iCols].Value.ToString()))
                                {
                                    dgvSites.Rows[iRows].Cells[iCols].Value = Math.Abs(dif);
                                    dif = 0; iFl = 0;
                                }
                            }
                        }
                    }

                    // Assign value to grid for floating license
                    dgvSites.Rows[iRows].Cells["Floating"].Value = iFl;

                    // Initialize all Variable
                    iFl = 0; iTotal = 0; iColSum = 0; dif = 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is used to populate User grid
        /// </summary>
        private void PopulateUsers()
        {
            string cmdString = string.Empty;

            try
            {
                // Create indexer to handle the dg index
                int intDgIndex;
                //declare a List to store the user type
                List<string> lstUserSite = new List<string>();
                List<string> lstSessionType = new List<string>();

                // Get the user list from USERHEAD table
                dtUsers = GetUserList();
                // A null table means GetUserList failed. The user grid then keeps whatever rows it
                // already had.
                if (dtUsers != null)
                {
                    // Add the Floating
                    lstUserSite.Add("FLOATING");

                    // Add site list to dynamic list
                    foreach (string li in objSiteList)
                    {
                        lstUserSite.Add(li.ToString());
                    }

                    // Add session list
                    foreach (SessionTypesClass li in LWLicense.SessionList)
                    {
                        lstSessionType.Add(li.DisplayText.ToString());
                    }

                    // Remove the items from user grid
                    dgvUsers.Rows.Clear();

                    // Iterate each row and insert into user grid
                    foreach (DataRow dr in dtUsers.Rows)
                    {
                        // Create new row in User grid and get the value
                        intDgIndex = dgvUsers.Rows.Add();

                        // insert UNUMBER
                        dgvUsers.Rows[intDgIndex].Cells[0].Value = dr["UNUMBER"];

                        // insert TITLE
                        dgvUsers.Rows[intDgIndex].Cells[1].Value = dr["TITLE"];

                        // insert FIRSTNAME
                        dgvUsers.Rows[intDgIndex].Cells[2].Value = dr["FIRSTNAME"];

                        // insert LASTNAME
                        dgvUsers.Rows[intDgIndex].Cells[3].Value = dr["LASTNAME"];

                        // insert UGROUP
                        dgvUsers.Rows[intDgIndex].Cells[4].Value = dr["UGROUP"];

                        // insert number data into the grid using datasource
                        ((DataGridViewComboBoxCell)dgvUsers.Rows[intDgIndex].Cells[5]).DataSource = lstUserSite;
                        // insert USER_SITE
                        ((DataGridViewComboBoxCell)dgvUsers.Rows[intDgIndex].Cells[5]).Value = dr["USER_SITE"];

                        // insert number data into the grid using datasource
                        ((DataGridViewComboBoxCell)dgvUsers.Rows[intDgIndex].Cells[6]).DataSource = lstSessionType;

                        // keep the stored class for values with no display name
                        dgvUsers.Rows[intDgIndex].Cells[6].Tag = dr["USER_CLASS"];

                        // load session type
                        switch (Convert.ToInt32(dr["USER_CLASS"]))
                        {
                            case 2:
                                ((DataGridViewComboBoxCell)dgvUsers.Rows[intDgIndex].Cells[6]).Value = "Read Only";
                                break;
                            case 4:
                                ((DataGridViewComboBoxCell)dgvUsers.Rows[intDgIndex].Cells[6]).Value = "Login";
                                break;
                            case 8:
                                ((DataGridViewComboBoxCell)dgvUsers.Rows[intDgIndex].Cells[6]).Value = "Full";
                                break;
                            case 16:
                                ((DataGridViewComboBoxCell)dgvUsers.Rows[intDgIndex].Cells[6]).Value = "Automation";
                                break;
                            case 3:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// This method is get the SITECONFIG xmldata from SITECONFIG
        /// </summary>
        /// <returns>returns xmldata</returns>
        private XmlDocument GetData()
        {
            XmlDocument objxmlDoc = new XmlDocument();
            string storedData = string.Empty;
            cmdString = new StringBuilder();

            try
            {
                // Get the xmldata of SITECONFIG
                cmdString.Append("SELECT DATA FROM DATASTORE WHERE KEY1 = 'CNF' AND KEY2='SITECONFIG'");
                // ExecuteScalar returns only the first column of the first row, and null when no
                // row matches.
                object returntype = theConnection.ExecuteScalar(CommandType.Text, cmdString.ToString().Trim());
                if (returntype != null && returntype != DBNull.Value)
                {
                    storedData = returntype.ToString();
                }

                // With no stored row, or a NULL or empty DATA value, defaults come from
                // GenerateSiteConfig. Nothing is written until Apply is pressed on the Sites tab.
                if (!string.IsNullOrEmpty(storedData))
                {
                    objxmlDoc.LoadXml(storedData);
                }
                else
                {
                    // Generate the license data if there is no record
                    objxmlDoc.LoadXml(LWLicense.GenerateSiteConfig());
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString());
            }
            return objxmlDoc;
        }

        /// <summary>
        /// This method is used to update the record
        /// </summary>
        /// <returns>returns boolean value</returns>
        private bool UpdateRecord()
        {
            // Initialized to flase
            bool bReturnVal = false;

            try
            {
                // switch to check the activated tabs and updated
                switch (licenseSetupTab.SelectedIndex)
                {
                    // Sites
                    case 0:
                        bReturnVal = UpdateSessionSites();
                        break;
                    // User
                    case 1:
                        bReturnVal = UpdateUser();
                        break;
                }
            }
            catch (Exception ex)
            {
                // make flase if the flow pass to exception
                bReturnVal = false;
                // The log carries the last SQL text built into cmdString, which may belong to an
                // earlier query if the failure came before a new command was built.
                LWErrorHandler.LogErrorToDB(ex.Message.ToString(),
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString(),
                                            string.Empty, string.Empty, string.Empty, string.Empty,
                                            "UpdateXmlData", theConnection.ToString(), cmdString.ToString());
            }

            return bReturnVal;
        }

        /// <summary>
        /// This method is used to update the Session sites
        /// </summary>
        /// <returns>returns boolean value</returns>
        private bool UpdateSessionSites()
        {
            bool bResult = false;
            try
            {
                // load session types to linq
                XElement source = new XElement("SITELICENSE", XDocument.Parse(objXMLDocument.OuterXml.ToString()).Descendants("SESSIONTYPES").First());
                // create new xml elements to load the xml data
                XElement xElements = new XElement("USERSITES");

                // copy the session type list to list
                List<SessionTypesClass> lstSessionType = LWLicense.SessionList;

                // loop the xml fields
                for (int colCounter = 1; colCounter < dgvSites.Columns.Count - 1; colCounter++)
                {
                    // Initialize the elements
                    XElement source1 = new XElement("USERSITE",
                                                        new XAttribute("NAME",
                                                            dgvSites.Columns[colCounter].Name.ToString().ToUpper()),
                                                        new XElement("USERCLASS",
                                                            new XAttribute("NAME", lstSessionType[0].Name.ToString().ToUpper()),
                                                            new XAttribute("COUNT", dgvSites.Rows[0].Cells[colCounter].Value == null ? "0" : dgvSites.Rows[0].Cells[colCounter].Value.ToString())),
                                                        new XElement("USERCLASS",
                                                            new XAttribute("NAME", lstSessionType[1].Name.ToString().ToUpper()),
                                                            new XAttribute("COUNT", dgvSites.Rows[1].Cells[colCounter].Value == null ? "0" : dgvSites.Rows[1].Cells[colCounter].Value.ToString())),
                                                        new XElement("USERCLASS",
                                                            new XAttribute("NAME", lstSessionType[2].Name.ToString().ToUpper()),
                                                            new XAttribute("COUNT", dgvSites.Rows[2].Cells[colCounter].Value == null ? "0" : dgvSites.Rows[2].Cells[colCounter].Value.ToString())),
                                                        new XElement("USERCLASS",
                                                            new XAttribute("NAME", lstSessionType[3].Name.ToString().ToUpper()),
                                                            new XAttribute("COUNT", dgvSites.Rows[3].Cells[colCounter].Value == null ? "0" : dgvSites.Rows[3].Cells[colCounter].Value.ToString())));

                    // load the xml data to XML document element
                    xElements.Add(source1);
                }

                // load the new node to XML elements
                source.Add(xElements);

                // An existing row is updated, and a missing one is inserted with Version 1.
                if (IsUserSiteConfigExist())
                {
                    cmdString = new StringBuilder();
                    // SQL commade to set the data in the Datastore table
                    cmdString.Append("UPDATE DATASTORE SET DATA = ?  WHERE KEY1 = 'CNF' AND KEY2='SITECONFIG' AND KEY3='General'");
                }
                else
                {
                    cmdString = new StringBuilder();
                    // SQL commade to set the data in the Datastore table
                    cmdString.Append("INSERT INTO DATASTORE(Key1,Key2,Key3,Version,Data,DateTime_Created,Created_By,hSec) VALUES (");
                    cmdString.Append("'CNF','SITECONFIG','General',1,?,");
                    cmdString.Append(LogonInfo.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",");
                    // The initials are upper-cased, and quotes are doubled before they go into the
                    // literal.
                    cmdString.Append("'" + LogonInfo.UserInitials.ToUpper().Replace("'", "''") + "',");
                    cmdString.Append("0 )");
                }

                DbCommand cmd = theConnection.DbProviderFactory.CreateCommand();
                cmd = theConnection.GetSqlStringCommand(cmdString.ToString());
                cmd.CommandType = CommandType.Text;
                cmd.Connection = theConnection.CreateConnection();
                DbParameter parameter = cmd.CreateParameter();
                // The ? marker binds by position, so the single parameter carries the XML without
                // a name and is never spliced into the SQL text.
                parameter.ParameterName = "";
                parameter.Value = source.ToString();
                cmd.Parameters.Add(parameter);
                theConnection.ExecuteNonQuery(cmd);
                bResult = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// This method is used to update the USERHEAD
        /// </summary>
        /// <returns>returns boolean value</returns>
        private bool UpdateUser()
        {
            // Initialized to false
            bool bResult = false;

            try
            {
                // Get each row and update data
                List<UserHeadClass> lstUserHeads = GetUserHeadList();
                // Every row in the grid issues its own UPDATE, whether it was edited or not.
                foreach (UserHeadClass lst in lstUserHeads)
                {
                    // SQL Command
                    cmdString = new StringBuilder();
                    // Single quotes are doubled so a quote in a value cannot end the SQL literal.
                    cmdString.Append(" UPDATE USERHEAD SET TITLE = '" + lst.TITLE.Replace("'", "''") + "', ");
                    cmdString.Append(" FIRSTNAME = '" + lst.FIRSTNAME.Replace("'", "''") + "', ");
                    cmdString.Append(" LASTNAME = '" + lst.LASTNAME.Replace("'", "''") + "', ");
                    cmdString.Append(" UGROUP = '" + lst.UGROUP.Replace("'", "''") + "', ");
                    cmdString.Append(" USER_SITE = '" + lst.USER_SITE.Replace("'", "''") + "', ");
                    cmdString.Append(" USER_CLASS = '" + GetUserClass(lst.USER_CLASS) + "'");
                    // UNUMBER goes in unquoted. It is the value read from the hidden first column.
                    cmdString.Append(" WHERE UNUMBER = " + lst.UNUMBER);
                    
                    //execute the sql
                    theConnection.ExecuteNonQuery(CommandType.Text, cmdString.ToString()).ToString();
                    // True once any row is written. An empty user grid returns false, so Apply
                    // reports nothing saved.
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                // release the result value false
                bResult = false;
                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// This method is used to get the User head list
        /// </summary>
        /// <returns>returns User head list</returns>
        private List<UserHeadClass> GetUserHeadList()
        {
            // Create Object for list to handle the users information 
            List<UserHeadClass> lstUserHeadObj = new List<UserHeadClass>();
            try
            {
                // loop foreach row to get the data from grid
                for (int rowIndex = 0; rowIndex < dgvUsers.Rows.Count; rowIndex++)
                {
                    // Insert each row to list obj
                    lstUserHeadObj.Add(new UserHeadClass
                    {
                        UNUMBER = dgvUsers.Rows[rowIndex].Cells[0].Value.ToString(),
                        TITLE = string.IsNullOrEmpty(dgvUsers.Rows[rowIndex].Cells[1].Value.ToString()) ?
                                                   string.Empty : dgvUsers.Rows[rowIndex].Cells[1].Value.ToString(),
                        FIRSTNAME = string.IsNullOrEmpty(dgvUsers.Rows[rowIndex].Cells[2].Value.ToString()) ?
                                                   string.Empty : dgvUsers.Rows[rowIndex].Cells[2].Value.ToString(),
                        LASTNAME = string.IsNullOrEmpty(dgvUsers.Rows[rowIndex].Cells[3].Value.ToString()) ?
                                                   string.Empty : dgvUsers.Rows[rowIndex].Cells[3].Value.ToString(),
                        UGROUP = string.IsNullOrEmpty(dgvUsers.Rows[rowIndex].Cells[4].Value.ToString()) ?
                                                   string.Empty : dgvUsers.Rows[rowIndex].Cells[4].Value.ToString(),
                        USER_SITE = dgvUsers.Rows[rowIndex].Cells[5].Value == null ? "FLOATING" : dgvUsers.Rows[rowIndex].Cells[5].Value.ToString(),
                        USER_CLASS = dgvUsers.Rows[rowIndex].Cells[6].Value == null ? Convert.ToString(dgvUsers.Rows[rowIndex].Cells[6].Tag) : dgvUsers.Rows[rowIndex].Cells[6].Value.ToString()
                    });
                }

                return lstUserHeadObj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is used to get the User class
        /// </summary>
        /// <param name="UserClass">User class</param>
        /// <returns>returns User class</returns>
        private string GetUserClass(string UserClass)
        {
            // Initialize to default value
            string strgetUserClass = string.Empty;
            try
            {
                switch (UserClass.ToUpper())
                {
                    case "READ ONLY":
                        // Read Only value is 2
                        strgetUserClass = "2";
                        break;
                    case "LOGIN":
                        // Login value is 4
                        strgetUserClass = "4";
                        break;
                    case "FULL":
                        // Full value is 8
                        strgetUserClass = "8";
                        break;
                    case "AUTOMATION":
                        // Automation value is 16
                        strgetUserClass = "16";
                        break;
                    // A numeric class outside the four display names is kept; any other text maps to Full (8).
                    default:
                        // default to full on wrong value nothing but incase
                        int iUserClass;
                        strgetUserClass = Int32.TryParse(UserClass, out iUserClass) ? iUserClass.ToString() : "8";
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return
                strgetUserClass;
        }

        /// <summary>
        /// This method is used to validate the config is already exist
        /// </summary>
        /// <returns>return boolean value</returns>
        private Boolean IsUserSiteConfigExist()
        {
            string cmdString = string.Empty;
            try
            {
                // SQL command
                cmdString = "SELECT COUNT(KEY1) FROM DATASTORE WHERE KEY1='CNF' AND KEY2='SITECONFIG' AND UPPER(KEY3)='GENERAL'";
                theConnection.ExecuteNonQuery(CommandType.Text, cmdString.ToString()).ToString();
                object result = theConnection.ExecuteScalar(CommandType.Text, cmdString);

                if (result != null && result != DBNull.Value)
                {
                    Int32 siteCon = Convert.ToInt32(result);
                    if (siteCon > 0)
                    {
                        // The field is never reset, so once a row has been counted, later calls
                        // keep returning true for the life of the control.
                        bConfigExist = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the previous field value is returned. Before any successful check
                // that is false, which sends the save down the INSERT path.
                LWErrorHandler.LogErrorToFile(ex,
                                           Error.SECURITY_LEVEL.SECURITY_LEVEL_MEDIUM.ToString(),
                                           Error.LOG_TYPE.FILE.ToString());
            }
            return bConfigExist;
        }

        /// <summary>
        /// This method is used to Load strings to I18N for the grid
        /// </summary>
        /// <param name="dgArgument">datagridview argument</param>
        private void LoadI18NStringsForGrid(DataGridView dgArgument)
        {
            try
            {
                // Loop and Load strings to I18N for grids
                foreach (DataGridViewColumn dgvColumn in dgArgument.Columns)
                {
                    switch (dgvColumn.Name.Trim())
                    {
                        case "Sites":
                            // Only HeaderText, which the user sees, changes here; Name keeps its
                            // designer text.
                            dgvColumn.HeaderText = Localize.GetLocalText(0, "Site");
                            break;
                        case "Floating":
                            dgvColumn.HeaderText = Localize.GetLocalText(0, "Floating");
                            break;
                        case "Total":
                            dgvColumn.HeaderText = Localize.GetLocalText(0, "Total");
                            break;
                        case "Name":
                            dgvColumn.HeaderText = Localize.GetLocalText(0, "Name");
                            break;
                        case "Site":
                            dgvColumn.HeaderText = Localize.GetLocalText(0, "Site");
                            break;
                        case "User Role":
                            dgvColumn.HeaderText = Localize.GetLocalText(0, "User Class");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// This method is used to Load strings to I18N for GUI
        /// </summary>
        private void LoadI18NStringsForGUI()
        {
            try
            {
                this.Text = Localize.GetLocalText(0, "License Setup");

                btnApply.Text = Localize.GetLocalText(686, "Apply");
                btnClose.Text = Localize.GetLocalText(346, "Close");

                // Load Tab pages
                licenseSetupTab.TabPages[0].Text = Localize.GetLocalText(0, "Sites");
                licenseSetupTab.TabPages[1].Text = Localize.GetLocalText(0, "Users");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is to validate values in grid
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DataGridViewEditingControlShowingEventArgs</param>
        private void dgvSites_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox txtOrg = e.Control as TextBox;
            if (txtOrg != null)
            {
                // DataGridView reuses its editing TextBox, so each edit attaches txtChild_KeyPress
                // again. The filter gives the same result however many times it runs.
                txtOrg.KeyPress += new KeyPressEventHandler(txtChild_KeyPress);
            }
        }

        /// <summary>
        /// This is method check the key press to control the key press
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">KeyPressEventArgs</param>
        private void txtChild_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Check number accepted to grid
            if (!(Char.IsNumber(e.KeyChar)) && e.KeyChar != Convert.ToChar(Keys.Back))
            {
                // Setting Handled drops every key except digits and Backspace, so no minus sign
                // can be typed and counts cannot be negative. A digit run beyond Int32 range still
                // gets through and makes Convert.ToInt32 in dgvSites_CellValueChanged throw; that
                // error is logged.
                e.Handled = true;
            }
        }

        /// <summary>
        /// This method is monitoring the click button on Control
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Check whether Success save updation or not
                if (UpdateRecord())
                {
                    // check whether the event is null or not
                    if (OnLicenseSetupButtonClick != null)
                    {
                        // throw to back-end through event
                        OnLicenseSetupButtonClick(sender, new LWLicenseSetupUserControlEventArgs() { IsCancelPressed = false, IsRecordSaved = true });
                    }
                }
                else
                {
                    // check whether the event is null or not
                    if (OnLicenseSetupButtonClick != null)
                    {
                        // throw to back-end through event
                        OnLicenseSetupButtonClick(sender, new LWLicenseSetupUserControlEventArgs() { IsCancelPressed = false, IsRecordSaved = false });
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// This method is to throw event to outside when user pressed close button
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // check whether the event is null or not
                if (OnLicenseSetupButtonClick != null)
                {
                    // throw to back-end through event
                    OnLicenseSetupButtonClick(sender, new LWLicenseSetupUserControlEventArgs() { IsCancelPressed = true, IsRecordSaved = false });
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// This method is used to get the selected cell value and store
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DataGridViewCellValidatingEventArgs</param>
        private void dgvSites_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // CellValidating fires before the edit is committed, so Value still holds the
                // previous number, which dgvSites_CellValueChanged restores on rejection. A blank
                // or non-numeric cell is stored as 0.
                if (e.RowIndex >= 0 && e.ColumnIndex > 0)
                {
                    Int32 iCellVal;

                    // bool, because Error would occur for blank
                    Int32.TryParse(Convert.ToString(dgvSites.Rows[e.RowIndex].Cells[e.ColumnIndex].Value), out iCellVal);

                    //get the selected cell value
                    selectedCellValue = iCellVal;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// This method is used to calculate the grid value when value changed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void dgvSites_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // check whether cell selected in grid
                if ((sender as DataGridView).SelectedCells.Count > 0)
                {
                    // Setting Floating or restoring the old cell value raises CellValueChanged
                    // again. Detaching the handler first keeps it from re-entering itself.
                    var CurCell = ((DataGridView)sender).SelectedCells[0];

                    // un-sunscribe event if already added
                    dgvSites.CellValueChanged -= new DataGridViewCellEventHandler(dgvSites_CellValueChanged);

                    // The new value is checked against Total by summing every site cell in the
                    // edited row. For example, with Total 10 and sites of 3 and 4, Floating
                    // becomes 3. Raising the 4 to 9 sums to 12, so the cell goes back to its value
                    // from before the edit and the message is shown.
                    int iTotVal = 0, iCalVal = 0;
                    // RowIndex -1 is the header, and column 0 is the Sites label column, so
                    // neither is recalculated.
                    if (e.RowIndex >= 0 && e.ColumnIndex > 0)
                    {
                        for (int i = 1; i < dgvSites.Columns.Count; i++)
                        {
                            if (!dgvSites.Columns[i].Name.Equals("Sites")
                                && !dgvSites.Columns[i].Name.Equals("Total")
                                && !dgvSites.Columns[i].Name.Equals("Floating")
                                && !string.IsNullOrEmpty((dgvSites.Rows[e.RowIndex].Cells[i].EditedFormattedValue.ToString())))
                            {
                                // get the calculated value from grid
                                iCalVal = iCalVal + Convert.ToInt32(dgvSites.Rows[e.RowIndex].Cells[i].EditedFormattedValue);
                            }
                        }

                        // Get the total value
                        if (dgvSites.Rows[e.RowIndex].Cells["Total"].Value != null)
                        {
                            // A null Total counts as 0, so any allocation above 0 in that row is
                            // rejected.
                            iTotVal = Convert.ToInt32(dgvSites.Rows[e.RowIndex].Cells["Total"].Value);
                        }

                        // Get the floating value
                        Int32 iFlVal = dgvSites.Rows[e.RowIndex].Cells["Floating"].Value == null ?
                                            0 : Convert.ToInt32(dgvSites.Rows[e.RowIndex].Cells["Floating"].Value);

                        // Check number of liscense not exceeded than total license
                        if ((iTotVal - iCalVal) >= 0)
                        {
                            // Assign new value of floating
                            dgvSites.Rows[e.RowIndex].Cells["Floating"].Value = (iTotVal - iCalVal);
                        }
                        else
                        {
                            // Assign old value of floating
                            dgvSites.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = selectedCellValue;
                            // clear the selected cell value
                            selectedCellValue = 0;

                            // Information to users if the number exceeded than floating
                            MessageBox.Show("Allocated license should no exceed total license");
                        }
                    }

                    // subscribe event again
                    dgvSites.CellValueChanged += new DataGridViewCellEventHandler(dgvSites_CellValueChanged);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                             Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                             Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// This method is used to handle the data error in a grid
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DataGridViewDataErrorEventArgs</param>
        private void dgvUsers_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// This method is to reload the records when the user control is visible or becomes false
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void LWLicenseSetupUserControl_VisibleChanged(object sender, EventArgs e)
        {
            // This runs on both show and hide, but only a show reloads. Every show reads the
            // database again and replaces any unsaved edits in both grids.
            try
            {
                // check the database connection is null
                if (theConnection == null)
                {
                    // create the database connection
                    theConnection = LogonInfo.CreateDatabase();
                }

                // check condition to load data to grids
                if (this.Visible && TheConnection != null)
                {
                    // New tables are needed on each show because PopulateData adds the Mode
                    // columns again. Adding them to an existing table would throw
                    // DuplicateNameException.
                    dtSites = new DataTable("Sites");
                    dtUsers = new DataTable("Users");
                    dtMode = new DataTable("Mode");

                    LoadI18NStringsForGUI();
                    // This runs before PopulateData and localises the column headers; column
                    // Names keep their designer values for lookups.
                    LoadI18NStringsForGrid(dgvSites);
                    LoadI18NStringsForGrid(dgvUsers);

                    dgvSites.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvSites_EditingControlShowing);

                    // Populate datas
                    PopulateData();
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex,
                                            Error.SECURITY_LEVEL.SECURITY_LEVEL_LOW.ToString(),
                                            Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// This method is to select index change of the tab
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void licenseSetupTab_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This method is used to UserControl load event call
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void LWLicenseSetupUserControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This is a delegate used to handle the outside click event
        /// </summary>
        public delegate void LicenseSetupButtonClick(object sender, LWLicenseSetupUserControlEventArgs e);

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private DataGridViewTextBoxColumn Title;
        private DataGridView dgvUsers;
        private DataGridViewTextBoxColumn UNumberCol;
        private DataGridViewTextBoxColumn UserName;
        private DataGridViewTextBoxColumn LastName;
        private DataGridViewTextBoxColumn GroupCol;
        private DataGridViewComboBoxColumn Site;
        private DataGridViewComboBoxColumn UserRole;
        private Button btnClose;
        private TabControl licenseSetupTab;
        private TabPage sitesTabPage;
        private DataGridView dgvSites;
        private DataGridViewTextBoxColumn Sites;
        private DataGridViewTextBoxColumn Floating;
        private DataGridViewTextBoxColumn Total;
        private TabPage usersTabPage;
        private Button btnApply;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.Title = new DataGridViewTextBoxColumn();
            this.dgvUsers = new DataGridView();
            this.UNumberCol = new DataGridViewTextBoxColumn();
            this.UserName = new DataGridViewTextBoxColumn();
            this.LastName = new DataGridViewTextBoxColumn();
            this.GroupCol = new DataGridViewTextBoxColumn();
            this.Site = new DataGridViewComboBoxColumn();
            this.UserRole = new DataGridViewComboBoxColumn();
            this.btnClose = new Button();
            this.licenseSetupTab = new TabControl();
            this.sitesTabPage = new TabPage();
            this.dgvSites = new DataGridView();
            this.Sites = new DataGridViewTextBoxColumn();
            this.Floating = new DataGridViewTextBoxColumn();
            this.Total = new DataGridViewTextBoxColumn();
            this.usersTabPage = new TabPage();
            this.btnApply = new Button();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize)(this.dgvUsers)).BeginInit();
            this.licenseSetupTab.SuspendLayout();
            this.sitesTabPage.SuspendLayout();
            ((ISupportInitialize)(this.dgvSites)).BeginInit();
            this.usersTabPage.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Title
            // 
            this.Title.HeaderText = "Title";
            this.Title.Name = "Title";
            this.Title.ReadOnly = true;
            // 
            // dgvUsers
            // 
            this.dgvUsers.AllowUserToAddRows = false;
            this.dgvUsers.AllowUserToDeleteRows = false;
            this.dgvUsers.AllowUserToResizeRows = false;
            this.dgvUsers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvUsers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsers.Columns.AddRange(new DataGridViewColumn[] {
            this.UNumberCol,
            this.Title,
            this.UserName,
            this.LastName,
            this.GroupCol,
            this.Site,
            this.UserRole});
            this.dgvUsers.Dock = DockStyle.Fill;
            this.dgvUsers.Location = new Point(0, 0);
            this.dgvUsers.Name = "dgvUsers";
            this.dgvUsers.RowHeadersVisible = false;
            this.dgvUsers.Size = new Size(626, 426);
            this.dgvUsers.TabIndex = 1;
            this.dgvUsers.DataError += new DataGridViewDataErrorEventHandler(this.dgvUsers_DataError);
            // 
            // UNumberCol
            // 
            this.UNumberCol.HeaderText = "UNUMBER";
            this.UNumberCol.Name = "UNumberCol";
            this.UNumberCol.ReadOnly = true;
            this.UNumberCol.Visible = false;
            // 
            // UserName
            // 
            this.UserName.HeaderText = "First Name";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            // 
            // LastName
            // 
            this.LastName.HeaderText = "Last Name";
            this.LastName.Name = "LastName";
            this.LastName.ReadOnly = true;
            // 
            // GroupCol
            // 
            this.GroupCol.HeaderText = "Group";
            this.GroupCol.Name = "GroupCol";
            this.GroupCol.ReadOnly = true;
            // 
            // Site
            // 
            this.Site.HeaderText = "Site";
            this.Site.Name = "Site";
            this.Site.Resizable = DataGridViewTriState.True;
            // 
            // UserRole
            // 
            this.UserRole.HeaderText = "User Class";
            this.UserRole.Name = "UserRole";
            this.UserRole.Resizable = DataGridViewTriState.True;
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(555, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // licenseSetupTab
            // 
            this.licenseSetupTab.Controls.Add(this.sitesTabPage);
            this.licenseSetupTab.Controls.Add(this.usersTabPage);
            this.licenseSetupTab.Dock = DockStyle.Fill;
            this.licenseSetupTab.Location = new Point(5, 5);
            this.licenseSetupTab.Margin = new Padding(0);
            this.licenseSetupTab.Name = "licenseSetupTab";
            this.licenseSetupTab.SelectedIndex = 0;
            this.licenseSetupTab.Size = new Size(634, 452);
            this.licenseSetupTab.TabIndex = 0;
            this.licenseSetupTab.SelectedIndexChanged += new EventHandler(this.licenseSetupTab_SelectedIndexChanged);
            // 
            // sitesTabPage
            // 
            this.sitesTabPage.Controls.Add(this.dgvSites);
            this.sitesTabPage.Location = new Point(4, 22);
            this.sitesTabPage.Margin = new Padding(0);
            this.sitesTabPage.Name = "sitesTabPage";
            this.sitesTabPage.Size = new Size(626, 426);
            this.sitesTabPage.TabIndex = 0;
            this.sitesTabPage.Text = "Sites";
            this.sitesTabPage.UseVisualStyleBackColor = true;
            // 
            // dgvSites
            // 
            this.dgvSites.AllowUserToAddRows = false;
            this.dgvSites.AllowUserToDeleteRows = false;
            this.dgvSites.AllowUserToResizeRows = false;
            this.dgvSites.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSites.Columns.AddRange(new DataGridViewColumn[] {
            this.Sites,
            this.Floating,
            this.Total});
            this.dgvSites.Dock = DockStyle.Fill;
            this.dgvSites.Location = new Point(0, 0);
            this.dgvSites.Name = "dgvSites";
            this.dgvSites.RowHeadersVisible = false;
            this.dgvSites.Size = new Size(626, 426);
            this.dgvSites.TabIndex = 0;
            // 
            // Sites
            // 
            this.Sites.HeaderText = "Sites";
            this.Sites.Name = "Sites";
            this.Sites.ReadOnly = true;
            this.Sites.Width = 200;
            // 
            // Floating
            // 
            this.Floating.HeaderText = "Floating";
            this.Floating.Name = "Floating";
            this.Floating.ReadOnly = true;
            // 
            // Total
            // 
            this.Total.HeaderText = "Total";
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            // 
            // usersTabPage
            // 
            this.usersTabPage.Controls.Add(this.dgvUsers);
            this.usersTabPage.Location = new Point(4, 22);
            this.usersTabPage.Margin = new Padding(0);
            this.usersTabPage.Name = "usersTabPage";
            this.usersTabPage.Size = new Size(626, 426);
            this.usersTabPage.TabIndex = 1;
            this.usersTabPage.Text = "Users";
            this.usersTabPage.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.Location = new Point(472, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 25);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 81F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 2F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
            this.tableLayoutPanel2.Controls.Add(this.btnApply, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnClose, 3, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(5, 457);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(634, 35);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Controls.Add(this.licenseSetupTab, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Size = new Size(644, 497);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // LWLicenseSetupUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(0);
            this.Name = "LWLicenseSetupUserControl";
            this.Size = new Size(644, 497);
            this.Load += new EventHandler(this.LWLicenseSetupUserControl_Load);
            this.VisibleChanged += new EventHandler(this.LWLicenseSetupUserControl_VisibleChanged);
            ((ISupportInitialize)(this.dgvUsers)).EndInit();
            this.licenseSetupTab.ResumeLayout(false);
            this.sitesTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvSites)).EndInit();
            this.usersTabPage.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
