/*
 * An ASP.NET page that saves the current stepped query criteria, held in session under
 * "DtCriteria", as an XML document in the DATASTORE table, and lists the saved queries in a grid.
 * On the first request, Page_Load reads the authentication object from session, opens the
 * database, builds and fills the grid table, and sets the public and personal radio buttons from
 * privilege flags. The save click first runs IsDuplicateSteppedQueryName. It inserts a row when no
 * row has the same Key2 and Key3, and updates the existing row otherwise. Selecting a grid row
 * copies that query's name, description and type into the form. Requests share state through
 * session keys and the theConn field, which must be set before SaveSteppedQuery or
 * UpdateSteppedQuery runs.
 */
#region

using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Xml.Linq;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;

#endregion

public class SaveQuery : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region "Declaration"

    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Label LblQueryName;
    protected System.Web.UI.WebControls.TextBox TxtQueryName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RFVQueryName;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorStartDate;
    protected System.Web.UI.WebControls.RadioButton optForAll;
    protected System.Web.UI.WebControls.RadioButton optForMe;
    protected System.Web.UI.WebControls.Label LblQueryDesc;
    protected System.Web.UI.WebControls.TextBox TxtDescription;
    protected Infragistics.Web.UI.GridControls.WebDataGrid gridSavedSteppedQuery;
    protected System.Web.UI.WebControls.ImageButton btnSave;
    protected System.Web.UI.WebControls.ImageButton btnClear;
    protected System.Web.UI.WebControls.ImageButton btnCancel;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Shared by every database method. It is assigned only in Page_Load on the first request and
    /// in IsDuplicateSteppedQueryName, so on a save postback the duplicate check must run before
    /// the insert or update uses it.
    /// </summary>
    private Database theConn;
    /// <summary>
    /// Only Page_Load assigns this field; the other methods declare locals with the same name,
    /// which hide it.
    /// </summary>
    private LWPlatform.WebAuthentication theWebAuthentication;
    /// <summary>
    /// Holds the last SQL text built, so each catch block can attach it to the exception under
    /// "LASTSQL".
    /// </summary>
    private string strSQL = "";
    /// <summary>
    /// A new, column-less table on every request; CreatSaveSteppedQueryDatatable must add its
    /// columns before FillSaveSteppedQuery writes rows into it.
    /// </summary>
    DataTable DtSavedSteppedQuery = new DataTable();
    #endregion

    #region "Property"

    //Get method for Profile
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // Hides the base Page member with a typed view of the same Context object; the cast
            // throws InvalidCastException if the profile is of another type.
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    //Get method for ApplicationInstance
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            // Same pattern as Profile: a typed cast of the running application instance, which
            // throws if the instance is not of that type.
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion

    #region "Methods"

    /// <summary>
    /// Create Saved Stepped Queryc DataTable
    /// </summary>
    private void CreatSaveSteppedQueryDatatable()
    {
        // Must run only once per page instance; adding a column name a second time to the same
        // table would throw.
        try
        {
            // Column order is relied on: FillSaveSteppedQuery writes by index 0, 1 and 2, and the
            // row-selection handler looks the cells up by these three names.
            DataColumn SteppedQuery = new DataColumn("Query Name");
            DtSavedSteppedQuery.Columns.Add(SteppedQuery);

            SteppedQuery = new DataColumn("Query Type");
            DtSavedSteppedQuery.Columns.Add(SteppedQuery);

            SteppedQuery = new DataColumn("Description");
            DtSavedSteppedQuery.Columns.Add(SteppedQuery);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Fill Saved Stepped Queryc 
    /// </summary>
    private void FillSaveSteppedQuery()
    {


        // This local hides the field, so the catch block below reads the session object as well.
        LWPlatform.WebAuthentication theWebAuthentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];

        try
        {
            // Unions public rows (Key2 'ALL_USERS') with the current user's private rows, where
            // both Key2 and Created_By must equal the upper-cased initials, and sorts the combined
            // result by Key3. Key3 holds the query name and Data holds the XML. The text is passed
            // through GetCommandString with the session's database type before it runs.
            strSQL = "Select Data,Key3 from DATASTORE where Key1='STEPPED_QUERY' and Key2='ALL_USERS' Union All Select Data,Key3 from DATASTORE where Key1='STEPPED_QUERY' and Key2='" + theWebAuthentication.UserInitials.ToString().ToUpper(CultureInfo.InvariantCulture) + "' and Created_By='" + theWebAuthentication.UserInitials.ToString().ToUpper(CultureInfo.InvariantCulture) + "' order by Key3";
            
            DataSet dsSavedSteppedQuery = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));

            foreach (DataRow drSeavedSteppedQuery in dsSavedSteppedQuery.Tables[0].Rows)
            {
                System.Xml.XmlDocument xdocSteppedQueryParam = new System.Xml.XmlDocument();
                // Column 0 of the result is Data; malformed XML makes LoadXml throw, and the catch
                // below rethrows the exception with the SQL attached.
                xdocSteppedQueryParam.LoadXml(drSeavedSteppedQuery.ItemArray[0].ToString());

                // The "//" path matches SteppedQuery elements at any depth, so a document with
                // several of them yields several grid rows that share the same Key3 name.
                System.Xml.XmlNodeList nodeCriteria = xdocSteppedQueryParam.SelectNodes("//SteppedQuery");
                for (int i = 0; i < nodeCriteria.Count; i++)
                {
                    if (nodeCriteria[i] != null)
                    {
                        System.Xml.XmlAttributeCollection xmlAttribCriteria = nodeCriteria[i].Attributes;
                        DataRow drSaveSteppedQuerySetting = DtSavedSteppedQuery.NewRow();

                        drSaveSteppedQuerySetting[0] = drSeavedSteppedQuery.ItemArray[1].ToString();
                        // Attributes are read by position, not by name. SaveSteppedQuery writes
                        // Name, Description, Type in that order, so index 1 is Description and
                        // index 2 is Type, for example Type="Private". Reordering the attributes
                        // written on save would put the wrong values in these columns.
                        drSaveSteppedQuerySetting[1] = xmlAttribCriteria.Item(2).FirstChild.Value.ToString();//Type
                        drSaveSteppedQuerySetting[2] = xmlAttribCriteria.Item(1).FirstChild.Value.ToString();//Description

                        DtSavedSteppedQuery.Rows.Add(drSaveSteppedQuerySetting);
                    }
                }
            }
            // Stored so that Page_Load can rebind the grid on later postbacks without querying
            // again.
            Session["DtSavedSteppedQuery"] = DtSavedSteppedQuery;
            this.BindGrid(DtSavedSteppedQuery);
            foreach (Infragistics.Web.UI.GridControls.GridField grg in gridSavedSteppedQuery.Columns)
            {
                // Header texts start as the DataTable column names and are replaced with their
                // localized strings after binding.
                grg.Header.Text = UICommonFunctions.GetI18NString(grg.Header.Text);
            }

        }
        catch (Exception ex)
        {
            // The SQL text is added under "LASTSQL" when the key is absent, or replaces a null
            // value. An existing non-null value is kept, so an inner handler's SQL wins.
            if (ex.Data.Contains("LASTSQL"))
            {
                if ((Object.ReferenceEquals(ex.Data["LASTSQL"], null)))
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType);
                }
            }
            else
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
            }
            throw ex;
        }
    }
    private void BindGrid(DataTable DtSavedSteppedQuery)
    {
        // Called on every request from Page_Load with the session copy, and after each fill with
        // the freshly built table.
        gridSavedSteppedQuery.DataSource = DtSavedSteppedQuery;
        gridSavedSteppedQuery.DataBind();
    }
    /// <summary>
    /// Save Stepped Query
    /// </summary>
    private void SaveSteppedQuery()
    {
        LWPlatform.WebAuthentication theWebAuthentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        try
        {
            string Type = "";
            string key2 = "";
            // Criterion values, keywords and field names pass through its ParseXml before being
            // stored as attributes.
            SampleDialogueClass theParseXML = new SampleDialogueClass(theConn);

            DataTable dtCriteria = new DataTable();
            // Any state other than "for all" falls to the private branch, including the case where
            // neither radio button is checked.
            if (optForAll.Checked == true)
            {
                Type = "Public";
                key2 = "ALL_USERS";
            }
            else
            {
                Type = "Private";
                key2 = theWebAuthentication.UserInitials.ToString().ToUpper();
            }

            // The criteria table is built elsewhere and must have at least eight columns, since
            // indexes 0 to 7 are read. If the key is missing the cast yields null, and reading
            // Rows throws into the catch.
            dtCriteria = (DataTable)Session["DtCriteria"];

            // Builds, for example, <SteppedQuery Name="Q1" Description="d" Type="Private"
            // SavedBy="u" SaveDate="" SaveToCrossReference="No"> with one StepQueryCriterion child
            // per criteria row. Single quotes are doubled because the whole XML text is embedded
            // in a SQL string literal below. The order of Name, Description and Type must stay as
            // it is for FillSaveSteppedQuery.
            XElement SteppedQuery = new XElement("SteppedQuery",
            new XAttribute("Name", TxtQueryName.Text.Replace("'", "''")),
            new XAttribute("Description", TxtDescription.Text.Replace("'", "''")),
            new XAttribute("Type", Type),
            new XAttribute("SavedBy", Session["UserName"].ToString().Replace("'", "''")),
            new XAttribute("SaveDate", ""),
            new XAttribute("SaveToCrossReference", "No"),
             from drTable in dtCriteria.Rows.Cast<DataRow>()
             select new XElement("StepQueryCriterion",
                        new XAttribute("CritCode", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[0].ToString())),
                        new XAttribute("CritTable", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[1].ToString())),
                        new XAttribute("CritDescription", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[2].ToString())),
                        new XAttribute("CritType", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[5].ToString())),
                        (drTable.ItemArray[5].ToString().ToUpper().Trim() == "DATE" ? new XAttribute("SelectSingleDate", "NO") : new XAttribute("EnterTextValue", "NO")),
                        new XAttribute("NoOfValues", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[3].ToString())),
                        new XAttribute("CritValues", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[4].ToString()))),
                        new XAttribute("Keyword", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[6].ToString()))),
                        new XAttribute("ActFieldName", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[7].ToString())))
                                   )
        );

            // Inserts with Version '1' and both timestamps set to today's date only, because .Date
            // drops the time. Key3 is the untrimmed name with quotes doubled, while the duplicate
            // check compares the trimmed name.
            strSQL = "Insert into DATASTORE (Key1,Key2,Key3,Version,Data,DateTime_Created,Created_By,DateTime_Modified,Modified_By,hsec) values  ('STEPPED_QUERY','" + key2 + "','" + TxtQueryName.Text.ToString().Replace("'", "''") + "','1','" + SteppedQuery.ToString() + "'," + CommonFunctions.QueryDateTime(System.DateTime.Now.Date, theWebAuthentication.DatabaseType) + ",'" + theWebAuthentication.UserInitials.ToString().ToUpper() + "'," + CommonFunctions.QueryDateTime(System.DateTime.Now.Date, theWebAuthentication.DatabaseType) + ",'" + theWebAuthentication.UserInitials.ToString().ToUpper(CultureInfo.InvariantCulture) + "'," + theWebAuthentication.HSec + ")";
            theConn.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
            // Rebuilds the columns on this request's fresh table, then refills and rebinds, so the
            // grid shows the new entry; the fill would fail without the columns.
            this.CreatSaveSteppedQueryDatatable();
            this.FillSaveSteppedQuery();
            // Stores the saved name in session under "TreeNode" for use outside this page.
            Session["TreeNode"] = TxtQueryName.Text;



        }
        catch (Exception ex)
        {
            // Same SQL-attaching rethrow as in FillSaveSteppedQuery.
            if (ex.Data.Contains("LASTSQL"))
            {
                if ((Object.ReferenceEquals(ex.Data["LASTSQL"], null)))
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType);
                }
            }
            else
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
            }
            throw ex;
        }
    }

    /// <summary>
    /// Update SteppedQuery
    /// </summary>
    private void UpdateSteppedQuery()
    {
        // Mirrors SaveSteppedQuery except in the WHERE-based UPDATE and in the attribute values
        // noted below.
        LWPlatform.WebAuthentication theWebAuthentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        try
        {
            string Type = "";
            string key2 = "";
            SampleDialogueClass theParseXML = new SampleDialogueClass(theConn);
            DataTable dtCriteria = new DataTable();
            if (optForAll.Checked == true)
            {
                Type = "Public";
                key2 = "ALL_USERS";
            }
            else
            {
                Type = "Private";
                key2 = theWebAuthentication.UserInitials.ToString().ToUpper(CultureInfo.InvariantCulture);
            }

            dtCriteria = (DataTable)Session["DtCriteria"];

            // Unlike the insert, this sets SaveToCrossReference to "YES" and always writes both
            // EnterTextValue and SelectSingleDate as "NO", whatever the criterion type.
            XElement SteppedQuery = new XElement("SteppedQuery",
            new XAttribute("Name", TxtQueryName.Text.Replace("'", "''")),
            new XAttribute("Description", TxtDescription.Text.Replace("'", "''")),
            new XAttribute("Type", Type),
            new XAttribute("SavedBy", Session["UserName"].ToString().Replace("'", "''")),
            new XAttribute("SaveDate", ""),
            new XAttribute("SaveToCrossReference", "YES"),
             from drTable in dtCriteria.Rows.Cast<DataRow>()
             select new XElement("StepQueryCriterion",
                        new XAttribute("CritCode", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[0].ToString())),
                        new XAttribute("CritTable", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[1].ToString())),
                        new XAttribute("CritDescription", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[2].ToString())),
                        new XAttribute("CritType", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[5].ToString())),
                        new XAttribute("EnterTextValue", "NO"),
                         new XAttribute("SelectSingleDate", "NO"),
                        new XAttribute("NoOfValues", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[3].ToString())),
                        new XAttribute("CritValues", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[4].ToString()))),
                        new XAttribute("Keyword", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[6].ToString()))),
                        new XAttribute("ActFieldName", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[7].ToString())))
                                   )
        );
            // Matches the row on the same Key1, Key2 and Key3 that the duplicate check found. It
            // also resets DateTime_Created and Created_By to today and to the current user, so the
            // stored creator becomes whoever last saved the query.
            strSQL = "UPDATE DATASTORE SET Key1='STEPPED_QUERY',Key2='" + key2 + "',Key3='" + TxtQueryName.Text.ToString().Replace("'", "''") + "',Version='1',Data='" + SteppedQuery.ToString() + "',DateTime_Created=" + CommonFunctions.QueryDateTime(System.DateTime.Now.Date, theWebAuthentication.DatabaseType) + ",Created_By='" + theWebAuthentication.UserInitials.ToString().ToUpper(CultureInfo.InvariantCulture) + "',DateTime_Modified=" + CommonFunctions.QueryDateTime(System.DateTime.Now.Date, theWebAuthentication.DatabaseType) + ",Modified_By='" + theWebAuthentication.UserInitials.ToString().ToUpper(CultureInfo.InvariantCulture) + "',hsec=" + theWebAuthentication.HSec + " WHERE Key1='STEPPED_QUERY'  and Key2='" + key2 + "' and Key3='" + TxtQueryName.Text.ToString().Replace("'", "''") + "'";
            theConn.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
            // As after an insert, the columns are rebuilt and the grid is refilled so it shows the
            // changed description or type.
            this.CreatSaveSteppedQueryDatatable();
            this.FillSaveSteppedQuery();
            Session["TreeNode"] = TxtQueryName.Text;



        }
        catch (Exception ex)
        {
            // Same SQL-attaching rethrow as in FillSaveSteppedQuery.
            if (ex.Data.Contains("LASTSQL"))
            {
                if ((Object.ReferenceEquals(ex.Data["LASTSQL"], null)))
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType);
                }
            }
            else
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
            }
            throw ex;
        }
    }

    /// <summary>
    /// Load I18N Strings
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize theLocalize = new LWPlatform.Localize();
            // A missing session value converts to 0 here rather than throwing.
            int LangID = Convert.ToInt32(Session["SelLanguageId"]);
            // Each GetLocalText call passes a text ID and an English fallback string; the page
            // title is looked up through UICommonFunctions instead.
            LblQueryName.Text = theLocalize.GetLocalText(LangID, 12329, "Query name") + ":" + Environment.NewLine;
            LblQueryDesc.Text = theLocalize.GetLocalText(LangID, 12330, "Query description") + ":";
            optForAll.Text = theLocalize.GetLocalText(LangID, 12331, "Save query for use by anyone");
            optForMe.Text = theLocalize.GetLocalText(LangID, 12332, "Save query for personal use");
            Title = UICommonFunctions.GetI18NString(12493, "Stepped Query Save");
            RFVQueryName.ErrorMessage = theLocalize.GetLocalText(LangID, 12333, "Please Enter Stepped query name");
        }
        catch (Exception ex)
        {
            // Errors are logged and not rethrown, so the page still renders with whatever label
            // text it already had.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.NON_MLS_ERROR.ToString(), LWPlatform.Error.LOG_TYPE.NON_MLS.ToString());
        }
    }
    #endregion

    #region IsDuplicateSteppedQueryName



    /// <summary>
    /// Initialize the Culture
    /// </summary>
    protected override void InitializeCulture()
    {
        // Runs early in the page lifecycle, before controls read culture settings.
        // CreateSpecificCulture gives a specific culture for number and date formatting even when
        // the session holds a neutral name. An empty or missing name leaves the thread's culture
        // unchanged.
        string CultureName = (string)Session["CultureName"];
        if (!String.IsNullOrEmpty(CultureName))
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(CultureName);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(CultureName);
        }
        base.InitializeCulture();
    }

    /// <summary>
    /// Log Error to Database
    /// </summary>
    private void LogErrorToDB(Exception ex)
    {
        // Without a user name in session, only the text "Session expired" is written and nothing
        // is logged.
        if (Session["UserName"] == null)
        {
            Response.Write("Session expired");
            return;
        }

        LWPlatform.WebAuthentication theWebAuthentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        // Opens a separate connection instead of using theConn, which may not have been assigned
        // yet when the error occurred.
        Database theConn1 = theWebAuthentication.CreateDatabase();
        // Nothing is done with the handler after it is built, so any recording has to happen
        // inside its constructor.
        WebExceptionHandler theWebExceptionHandler = new WebExceptionHandler(ex, theConn1, "LWWebTop", "", "", theWebAuthentication);
        return;
    }

    // Check Duplication
    private bool IsDuplicateSteppedQueryName()
    {
        LWPlatform.WebAuthentication theWebAuthentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        // Besides checking for a duplicate, this sets theConn for the current postback, so
        // btnSave_Click must call it before saving or updating.
        theConn = theWebAuthentication.CreateDatabase();
        try
        {

            // For example, user initials "ab" with the personal option give key2 "AB", and the
            // name " Q1 " is looked up as Key3 'Q1'.
            string key2 = optForAll.Checked ? "ALL_USERS" : theWebAuthentication.UserInitials.ToString().ToUpper(CultureInfo.InvariantCulture);
            strSQL = "Select Key1 from DATASTORE where Key1='STEPPED_QUERY' and Key2='" + key2 + "' and Key3='" + TxtQueryName.Text.Trim().Replace("'", "''") + "'";
            Object objStepped = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
            // ExecuteScalar returns null when no row matches, so any returned value, even an empty
            // one, counts as a duplicate.
            if (objStepped == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            // Same SQL-attaching rethrow as in FillSaveSteppedQuery.
            if (ex.Data.Contains("LASTSQL"))
            {
                if ((Object.ReferenceEquals(ex.Data["LASTSQL"], null)))
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType);
                }
            }
            else
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
            }
            throw ex;
        }

    }
    #endregion

    #region Event
    /// <summary>
    /// Page Load Event
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // Button images come from a folder named after the upper-cased session language.
                // The hover handlers swap between the regular and hover images on the client.
                btnSave.ImageUrl = "../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif";
                btnSave.Attributes.Add("onmouseover", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_hove.gif';");
                btnSave.Attributes.Add("onmouseout", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif';");

                btnClear.ImageUrl = "../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Clear_Reg.gif";
                btnClear.Attributes.Add("onmouseover", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Clear_Hov.gif';");
                btnClear.Attributes.Add("onmouseout", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Clear_Reg.gif';");

                btnCancel.ImageUrl = "../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                btnCancel.Attributes.Add("onmouseover", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                btnCancel.Attributes.Add("onmouseout", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");

                // The connection and the grid table are set up only on the first request;
                // postbacks rebind from session instead.
                theWebAuthentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
                theConn = theWebAuthentication.CreateDatabase();
                this.CreatSaveSteppedQueryDatatable();
                this.FillSaveSteppedQuery();
                // With both privileges, "for me" is checked and "for all" is only enabled. With
                // public only, "for all" is checked. With neither, both are disabled and
                // unchecked, and a save would then take the private branch.
                if (Convert.ToBoolean(Session["HasPrivatePrivs"]))
                {
                    optForMe.Enabled = true;
                    optForMe.Checked = true;
                }
                else
                {
                    optForMe.Enabled = false;
                    optForMe.Checked = false;
                }
                if (Convert.ToBoolean(Session["HasPublicPrivs"]))
                {
                    if (optForMe.Enabled)
                    {
                        optForAll.Enabled = true;
                    }
                    else
                    {
                        optForAll.Enabled = true;
                        optForAll.Checked = true;
                    }
                }
                else
                {
                    optForAll.Enabled = false;
                    optForAll.Checked = false;
                }

                LoadI18NStrings();
            }

            // Runs on every request so the grid has its data source on postbacks; it relies on the
            // session copy stored by FillSaveSteppedQuery.
            BindGrid(Session["DtSavedSteppedQuery"] as DataTable);

        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.NON_MLS_ERROR.ToString(), LWPlatform.Error.LOG_TYPE.NON_MLS.ToString());
        }
    }

    /// <summary>
    /// Btn_Save Click Event
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // An existing Key2 and Key3 pair turns the save into an update rather than a second
            // insert.
            if (!IsDuplicateSteppedQueryName())
            {
                SaveSteppedQuery();
                // The query name is JavaScript-encoded and wrapped in double quotes (character 34)
                // so it can sit inside the single-quoted alert argument.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12122, "Stepped query") + " " + Convert.ToChar(34) + System.Web.HttpUtility.JavaScriptStringEncode(TxtQueryName.Text.ToString()) + Convert.ToChar(34) + " " + UICommonFunctions.GetI18NString(12531, "saved successfully") + "!')", true);
                TxtQueryName.Text = "";
                TxtDescription.Text = "";
            }
            else
            {
                // Names are compared upper-cased and trimmed against the session value. A match
                // reports "updated"; any other existing name reports "overwritten", although both
                // paths run the same update.
                if (TxtQueryName.Text.ToUpper(CultureInfo.InvariantCulture).Trim() == Convert.ToString(Session["SelecetdQuery"]).ToUpper(CultureInfo.InvariantCulture).Trim())
                {
                    UpdateSteppedQuery();
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(11908, "Stepped query") + " " + Convert.ToChar(34) + System.Web.HttpUtility.JavaScriptStringEncode(TxtQueryName.Text.ToString()) + Convert.ToChar(34) + " " + UICommonFunctions.GetI18NString(12534, "updated successfully") + "!')", true);
                }
                else
                {
                    UpdateSteppedQuery();
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(11908, "Stepped query") + " " + Convert.ToChar(34) + System.Web.HttpUtility.JavaScriptStringEncode(TxtQueryName.Text.ToString()) + Convert.ToChar(34) + " " + UICommonFunctions.GetI18NString(12535, "overwritten successfully") + "!')", true);
                }
                // The text boxes are cleared after either path, ready for the next entry.
                TxtQueryName.Text = "";
                TxtDescription.Text = "";
            }
        }
        catch (Exception ex)
        {
            // Uses this page's LogErrorToDB, which first checks that the session still holds a
            // user name.
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Btn_Clear Click Event
    /// </summary>
    protected void btnClear_Click(object sender, EventArgs e)
    {
        try
        {
            TxtQueryName.Enabled = true;
            TxtDescription.Enabled = true;
            // Clearing all attributes removes any overwrite confirmation that row selection put on
            // the save button; the hover attributes are then added back.
            btnSave.Attributes.Clear();
            btnSave.ImageUrl = "../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif";
            btnSave.Attributes.Add("onmouseover", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_hove.gif';");
            btnSave.Attributes.Add("onmouseout", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif';");
            TxtQueryName.Text = "";
            TxtDescription.Text = "";
            // Resets to the personal option without checking whether that option is enabled.
            optForMe.Checked = true;
            optForAll.Checked = false;
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.NON_MLS_ERROR.ToString(), LWPlatform.Error.LOG_TYPE.NON_MLS.ToString());
        }

    }
    protected void gridSavedSteppedQuery_RowSelectionChanged(object sender, Infragistics.Web.UI.GridControls.SelectedRowEventArgs e)
    {
        try
        {
            // Only the first selected row is read. A Private query needs the "for me" option
            // enabled and a Public query needs the "for all" option enabled; otherwise only an
            // alert is shown and the form is left unchanged.
            if (e.CurrentSelectedRows[0].Items.FindItemByKey("Query Type").Value.ToString() == "Private" && optForMe.Enabled == false)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(11891, "Insufficient privilege") + "')", true);
            }
            else if (e.CurrentSelectedRows[0].Items.FindItemByKey("Query Type").Value.ToString() == "Public" && optForAll.Enabled == false)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(11891, "Insufficient privilege") + "')", true);
            }
            else
            {
                // Values are read by the grid column keys that CreatSaveSteppedQueryDatatable
                // defined.
                TxtQueryName.Text = e.CurrentSelectedRows[0].Items.FindItemByKey("Query Name").Value.ToString();
                TxtDescription.Text = e.CurrentSelectedRows[0].Items.FindItemByKey("Description").Value.ToString();
                if (e.CurrentSelectedRows[0].Items.FindItemByKey("Query Type").Value.ToString() == "Private")
                {
                    optForMe.Checked = true;
                    optForAll.Checked = false;
                }
                else
                {
                    optForAll.Checked = true;
                    optForMe.Checked = false;
                }
                // When the selected name differs from Session["SelecetdQuery"], the next save asks
                // for confirmation first. Returning false from confirm cancels the postback, so
                // the overwrite never reaches the server. The attribute stays until btnClear_Click
                // clears it.
                if (TxtQueryName.Text.ToUpper(CultureInfo.InvariantCulture).Trim() != Convert.ToString(Session["SelecetdQuery"]).ToUpper(CultureInfo.InvariantCulture).Trim())
                {
                    btnSave.Attributes.Add("onclick", "return confirm('" + UICommonFunctions.GetI18NString(12034, "Do you want to overwrite a stepped query") + " " + Convert.ToChar(34) + System.Web.HttpUtility.JavaScriptStringEncode(TxtQueryName.Text.ToString()) + Convert.ToChar(34) + " ?')");

                }
            }
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.NON_MLS_ERROR.ToString(), LWPlatform.Error.LOG_TYPE.NON_MLS.ToString());
        }
    }
    #endregion
}
