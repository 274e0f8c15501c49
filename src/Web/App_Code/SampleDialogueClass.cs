/*
 * Builds menu data and sample search criteria for web screens from database rows and stored menu
 * XML, and turns date keywords into date strings. Menu loading runs as a chain. A loader picks
 * which stored XML to read: the user's own, then the config menu for the selected language, then
 * the English one. PopulateMenus parses that XML into the shared MenuDataTable, GetActualMenuName
 * maps each item back to its English name, and IsUserPrivileged drops items whose PRIV resource
 * the user lacks. The Database connection comes from the constructor, but
 * PopulateConditionFldDatatable and GetFirstuserField replace it with one built from the session's
 * authentication object. Most methods read that object from the ASP.NET session, so they need a
 * current HTTP request. Many methods rethrow failures with the last SQL text added under the
 * LASTSQL key of the exception's Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI.WebControls;
using LWBusinessLayer;
using System.Text;
using System.Configuration;
using Configurator;

/// <summary>
/// Sample dialogue helper: menus, search criteria and date keywords.
/// </summary>
public class SampleDialogueClass : ResultTemplateClass
{
    /// <summary>
    /// Connection used by every query here. The first constructor sets it and the second leaves it
    /// null. PopulateConditionFldDatatable and GetFirstuserField overwrite it from the session, so
    /// menu and privilege calls made after them use that newer connection.
    /// </summary>
    Database theConnection;

    //List of sample entry screen menu items
    List<ConfigMenuItem> MenuList;
    /// <summary>
    /// Shared result of the menu loaders. It starts with no columns. Each loader replaces it with a
    /// fresh table before filling it, so a caller holding a table from an earlier call keeps the
    /// old object, not the one filled next.
    /// </summary>
    DataTable MenuDataTable = new DataTable();

    /// <summary>
    /// Stores the connection for the menu and privilege queries. Passing null makes
    /// LoadMasterMenuList and LoadChildMenuList return null.
    /// </summary>
    public SampleDialogueClass(Database DbtheConn)
    {
        this.theConnection = DbtheConn;
    }
    /// <summary>
    /// Leaves theConnection null until PopulateConditionFldDatatable or GetFirstuserField sets it.
    /// Until then the menu loaders return null or load nothing.
    /// </summary>
    public  SampleDialogueClass()
    {

    }


    //This method Loads sample entry menu list.
    private void LoadMenuList(int strUserId)
    {
        // Declared before the try so the catch can attach whichever query was last built.
        string strSQL = string.Empty;
        // Taken from the ASP.NET session. Its DatabaseType selects the SQL dialect given to
        // GetCommandString, both for the queries and in the catch.
        LWPlatform.WebAuthentication webAuthObj = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
        try
        {
            // A new list on each call, so items from an earlier load never linger. With a null
            // connection it stays empty, and the tree built from it has no nodes.
            MenuList = new List<ConfigMenuItem>();
            //Load WebMenu XML
            if (theConnection != null)
            {
                //Create datatable for storing menu details.
                MenuDataTable = new DataTable();
                // Adds the eleven named columns that the row assignments below index by name. It
                // runs on the table just replaced, so no column is added twice.
                CreatDataTable();

                //Read WebMenu Xml for the user

                strSQL = "SELECT URDATA FROM URESOURCE WHERE UNUMBER = " + Convert.ToString(strUserId) + " AND URTYPE = 'WEBMENU'";
                // ExecuteScalar yields the first column of the first row, or null when the user
                // has no WEBMENU resource; null sends control to the fallback below.
                object menuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString(),webAuthObj.DatabaseType));

                //If WebMenu XML doesn't exist for the user read general config menu.
                if (menuXml == null)
                {
                    // Falls back to the shared configuration menu. Unlike the later loaders, this
                    // query does not filter by language.
                    strSQL = "SELECT DATA FROM DATASTORE WHERE KEY1='CONFIG' AND KEY2 = 'WEBMENU'";
                    menuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString(),webAuthObj.DatabaseType));
                }

                //Parse the WebMenu XML for menu items
                XmlDataDocument xmlDoc = new XmlDataDocument();
                // The stored XML becomes the inner content of a new MENU element, so ChildNodes[0]
                // below is the stored document's root.
                XmlNode userMenuNode = xmlDoc.CreateNode(XmlNodeType.Element, "MENU", "");
                // If neither query returned a value, menuXml is null here, ToString throws, and
                // the catch records the last query.
                userMenuNode.InnerXml = menuXml.ToString();

                if (userMenuNode.HasChildNodes)
                {
                    // The item list must be the first child of the stored root. For a root R whose
                    // first child is L, every child of L is read as one menu item.
                    XmlNode tempNode2 = userMenuNode.ChildNodes[0].ChildNodes[0];
                    if (tempNode2.HasChildNodes)
                    {
                        for (int index = 0; index < tempNode2.ChildNodes.Count; index++)
                        {
                            // Each item must carry all ten attributes read below. A missing one
                            // makes Attributes[...] null, the .Value access throws, and the whole
                            // load stops.
                            XmlNode tempNode = tempNode2.ChildNodes[index];
                            ConfigMenuItem entry = new ConfigMenuItem();
                            DataRow menuRow = MenuDataTable.NewRow();
                            menuRow["NAME"] = tempNode.Attributes["NAME"].Value.ToString().Trim();
                            menuRow["TYPE"] = tempNode.Attributes["TYPE"].Value.ToString().Trim();
                            menuRow["FILESPEC"] = tempNode.Attributes["FILESPEC"].Value.ToString().Trim();
                            menuRow["COMMANDLINE"] = tempNode.Attributes["COMMANDLINE"].Value.ToString().Trim();
                            // IMAGEINDEX, VISIBLE and ITEMINDEX are parsed, so bad text throws
                            // FormatException. The columns have no declared type, so DataColumn's
                            // default string type stores the parsed values back as text.
                            menuRow["IMAGEINDEX"] = int.Parse(tempNode.Attributes["IMAGEINDEX"].Value.ToString().Trim());
                            menuRow["TOOLTIPTEXT"] = tempNode.Attributes["TOOLTIPTEXT"].Value.ToString().Trim();
                            menuRow["PRIVS"] = tempNode.Attributes["PRIVS"].Value.ToString().Trim();
                            menuRow["VISIBLE"] = bool.Parse(tempNode.Attributes["VISIBLE"].Value.ToString().Trim());
                            menuRow["ITEMINDEX"] = int.Parse(tempNode.Attributes["ITEMINDEX"].Value.ToString().Trim());
                            menuRow["PARENTNAME"] = tempNode.Attributes["PARENT"].Value.ToString().Trim();
                            // Only name, command line and parent are copied into the list entry,
                            // and the tree builder uses just these three.
                            entry.AppName = Convert.ToString(menuRow["NAME"]);
                            entry.AppCmdLine = Convert.ToString(menuRow["COMMANDLINE"]);
                            entry.AppFolder = Convert.ToString(menuRow["PARENTNAME"]);

                            //To check user has appropriate ptivileges to use the menu item.
                            if (IsUserPrivileged(Convert.ToString(menuRow["PRIVS"]), strUserId))
                            {
                                // Rows and list entries are added together and only for privileged
                                // items, so MenuList and MenuDataTable stay in step.
                                MenuDataTable.Rows.Add(menuRow);
                                MenuList.Add(entry);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {

            // Records the SQL only if no deeper handler did. An exception from IsUserPrivileged
            // arrives with its own privilege query under LASTSQL, and that entry is kept rather
            // than replaced by the menu query.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, webAuthObj.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, webAuthObj.DatabaseType);
            }
            // Rethrows the same exception object, so the caller sees the LASTSQL entry added
            // above.
            throw ex;
        }
    }

    //Populate treeview for maintenance of menus
    public void PopulateMenuMaintTreeView(TreeView MasterMenuTreeView, int strUserId)
    {
        // Builds a tree in which FOLDER items are roots and each other item hangs under the first
        // node whose value equals its parent name.
        try
        {
            //To Fill menulist
            this.LoadMenuList(strUserId);
            // Cleared first, so the tree shows only this load.
            MasterMenuTreeView.Nodes.Clear();
            for (int index = 0; index < MenuList.Count; index++)
            {
                // Items whose parent is the literal FOLDER become roots. Text and value are both
                // the item name, and the parent lookups below match against these values.
                if (MenuList[index].AppFolder == "FOLDER")
                {
                    TreeNode folderNode = new TreeNode();
                    folderNode.Text = MenuList[index].AppName;
                    folderNode.Value = MenuList[index].AppName;
                    MasterMenuTreeView.Nodes.Add(folderNode);
                }
                else
                {
                    // The search stops at the first root whose subtree holds a match, so with
                    // duplicate names an item attaches to the earliest match. An item whose parent
                    // is not yet in the tree is dropped without notice. This happens when the
                    // parent comes later in the XML or was removed by the privilege filter, so
                    // parents must precede their children in the stored menu.
                    bool flagNodeExists = false;
                    for (int childIndex = 0; childIndex < MasterMenuTreeView.Nodes.Count; childIndex++)
                    {
                        if (!flagNodeExists)
                        {
                            //To Get Parent node for menu item
                            TreeNode tNode = SearchTreeNode(MasterMenuTreeView.Nodes[childIndex], MenuList[index].AppFolder);
                            if (tNode != null)
                            {
                                //To Add menu item to tree node
                                TreeNode tempNode = new TreeNode();
                                tempNode.Text = MenuList[index].AppName;
                                tempNode.Value = MenuList[index].AppName;
                                // NavigateUrl takes the raw command line, so a leaf links to
                                // whatever the menu XML stores.
                                tempNode.NavigateUrl = MenuList[index].AppCmdLine;
                                tNode.ChildNodes.Add(tempNode);
                                flagNodeExists = true;
                            }
                        }
                    }
                }
            }
            //Collapse Treeview
            MasterMenuTreeView.CollapseAll();
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

  
    //This method returns Table structure
    private void CreatDataTable()
    {
        // Adds eleven columns of the default string type. Adding them again to the same table
        // throws DuplicateNameException, so callers run this only on a new table or one with no
        // columns.
        try
        {
            DataColumn myDataColumn = new DataColumn("NAME");
            this.MenuDataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn("TYPE");
            this.MenuDataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn("FILESPEC");
            this.MenuDataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn("COMMANDLINE");
            this.MenuDataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn("IMAGEINDEX");
            this.MenuDataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn("TOOLTIPTEXT");
            this.MenuDataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn("PRIVS");
            this.MenuDataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn("VISIBLE");
            this.MenuDataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn("ITEMINDEX");
            this.MenuDataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn("PARENTNAME");
            this.MenuDataTable.Columns.Add(myDataColumn);

            // ACTMENUNAME holds the English name found by GetActualMenuName. PopulateMenus fills
            // it; LoadMenuList leaves it unset.
            myDataColumn = new DataColumn("ACTMENUNAME");
            this.MenuDataTable.Columns.Add(myDataColumn);
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    /// <summary>
    ///This function populates the SUSERFLDS  and Sample for search criteria. 
    /// </summary>
    /// <param name="DBName"></param>
    /// <returns></returns>
    public DataTable PopulateConditionFldDatatable(string DBName, string DBType)
    {
        // Declared before the try so the catch can report whichever of the two queries was sent
        // last.
        string sqlCmd = string.Empty;
        DataTable SearchCriteriaDatatable;

        try
        {
            // Result columns by position: 0 table name, 1 criteria code, 2 display text, 3 raw
            // column name, 4 TEXT or DATE. Rows below fill them by index, so this column order
            // must stay as it is.
            SearchCriteriaDatatable = new DataTable();
            DataColumn SearchCriteriaDataColumn = new DataColumn();
            SearchCriteriaDataColumn.ColumnName = "TableName";
            SearchCriteriaDatatable.Columns.Add(SearchCriteriaDataColumn);

            SearchCriteriaDataColumn = new DataColumn();
            SearchCriteriaDataColumn.ColumnName = "CritCode";
            SearchCriteriaDatatable.Columns.Add(SearchCriteriaDataColumn);

            SearchCriteriaDataColumn = new DataColumn();
            SearchCriteriaDataColumn.ColumnName = "DispCriteria";
            SearchCriteriaDatatable.Columns.Add(SearchCriteriaDataColumn);

            SearchCriteriaDataColumn = new DataColumn();
            SearchCriteriaDataColumn.ColumnName = "Criteria";
            SearchCriteriaDatatable.Columns.Add(SearchCriteriaDataColumn);

            SearchCriteriaDataColumn = new DataColumn();
            SearchCriteriaDataColumn.ColumnName = "CritType";
            SearchCriteriaDatatable.Columns.Add(SearchCriteriaDataColumn);

            DataSet dsCritCode = new DataSet();
            DataSet dsSampleCriteria = new DataSet();

            LWPlatform.WebAuthentication webAuthObj = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            // Replaces the shared connection with one from the session's authentication object,
            // and later calls on this instance keep using it.
            theConnection = webAuthObj.CreateDatabase();

            if (theConnection != null)
            {
                //Get user defined fields
                sqlCmd = "SELECT * FROM SUSERFLDS WHERE SAMPNO = '~'";
                // Only the column set of each result is read here, never its rows.
                dsCritCode = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sqlCmd,DBType));

                //Get sample defined fields
                sqlCmd = "SELECT * FROM SAMPLE WHERE SAMPNO = '~'";
                dsSampleCriteria = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sqlCmd,DBType));

                string strCriteria;
                // Columns are taken in the order the query returns them. HSEC and SAMPNO are
                // skipped, compared on the upper-cased caption.
                foreach (DataColumn dc in dsSampleCriteria.Tables[0].Columns)
                {
                    if ((dc.Caption.ToUpper() != "HSEC") && (dc.Caption.ToUpper() != "SAMPNO"))
                    {
                        DataRow searchCriteriaRow = SearchCriteriaDatatable.NewRow();
                        searchCriteriaRow[0] = "SAMPLE";
                        // A column known to GetCriteriaCode gets its short code, or an empty
                        // string for the columns mapped to empty. A column not listed there gets
                        // its qualified name, for example SAMPLE.EXTRA.
                        searchCriteriaRow[1] = GetCriteriaCode("SAMPLE." + dc.ColumnName.ToString());

                        if (searchCriteriaRow[1].ToString().Length > 0)
                        {
                            // A non-empty code appears in brackets after the label. SSTATUS shows
                            // its localized label plus ' (SSTA)', while OWNER, whose code is
                            // empty, shows only its label.
                            strCriteria = " (" + searchCriteriaRow[1].ToString() + ")";
                        }
                        else
                        {
                            strCriteria = "";
                        }

                        searchCriteriaRow[2] = GetDisplayColumnName("SAMPLE." + dc.ColumnName.ToString()) + strCriteria;
                        searchCriteriaRow[3] = dc.ColumnName.ToString();
                        // Only System.DateTime maps to DATE; every other column type, numbers
                        // included, becomes TEXT.
                        searchCriteriaRow[4] = GetCriteriaType(dc.DataType.FullName);
                        SearchCriteriaDatatable.Rows.Add(searchCriteriaRow);
                    }
                }

                //Adding Analysis pending,Analysis completed and Analysis ordered to Searchcriteria datatable
                DataRow criteriaRow = SearchCriteriaDatatable.NewRow();
                criteriaRow[0] = "ANALYSIS";
                criteriaRow[1] = "ANALPEN";
                criteriaRow[2] = "Analysis pending";
                criteriaRow[3] = "ACODE";
                criteriaRow[4] = "UCTEXT";
                SearchCriteriaDatatable.Rows.Add(criteriaRow);

                criteriaRow = SearchCriteriaDatatable.NewRow();
                criteriaRow[0] = "ANALYSIS";
                criteriaRow[1] = "ANALPER";
                criteriaRow[2] = "Analysis completed";
                criteriaRow[3] = "ACODE";
                criteriaRow[4] = "UCTEXT";
                SearchCriteriaDatatable.Rows.Add(criteriaRow);

                criteriaRow = SearchCriteriaDatatable.NewRow();
                criteriaRow[0] = "ANALYSIS";
                criteriaRow[1] = "ANALORD";
                criteriaRow[2] = "Analysis ordered";
                criteriaRow[3] = "ACODE";
                criteriaRow[4] = "UCTEXT";
                SearchCriteriaDatatable.Rows.Add(criteriaRow);

                // User fields are numbered by their position among included columns, starting at
                // 1. Skipped columns do not use up a number.
                int counter = 1;
                string userFieldNumber = "";
                foreach (DataColumn dc in dsCritCode.Tables[0].Columns)
                {
                    if ((dc.Caption.ToUpper() != "HSEC") && (dc.Caption.ToUpper() != "SAMPNO"))
                    {
                        DataRow searchCriteriaRow = SearchCriteriaDatatable.NewRow();
                        searchCriteriaRow[0] = "SUSERFLDS";
                        // Pads to two digits: counter 3 gives US03 and counter 12 gives US12. From
                        // 100 on the code has three digits.
                        if (counter.ToString().Length < 2)
                        {
                            userFieldNumber = "0" + counter.ToString();
                        }
                        else
                        {
                            userFieldNumber = counter.ToString();
                        }

                        searchCriteriaRow[1] = "US" + userFieldNumber;

                        if (searchCriteriaRow[1].ToString().Length > 0)
                        {
                            strCriteria = " (" + searchCriteriaRow[1].ToString() + ")";
                        }
                        else
                        {
                            strCriteria = "";
                        }

                        // GetDisplayColumnName strips the SUSERFLDS. prefix, so a first included
                        // user column named COLOR shows as 'COLOR (US01)'.
                        searchCriteriaRow[2] = GetDisplayColumnName("SUSERFLDS." + dc.ColumnName.ToString()) + strCriteria;
                        searchCriteriaRow[3] = dc.ColumnName.ToString();
                        searchCriteriaRow[4] = GetCriteriaType(dc.DataType.FullName);
                        SearchCriteriaDatatable.Rows.Add(searchCriteriaRow);
                        counter++;
                    }
                }
            }
            // With a null connection the table still has its five columns but no rows.
            return SearchCriteriaDatatable;
        }
        catch (Exception ex)
        {
            // Same LASTSQL handling as the menu loaders: an entry set by a deeper handler is kept.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sqlCmd, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sqlCmd, DBType);
            }
            throw ex;
        }
    }



    /// <summary>
    /// This function returns the Display column name.
    /// </summary>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public string GetDisplayColumnName(string fieldName)
    {
        string displayColumnName;
        try
        {
            // Matching is exact and case-sensitive on the qualified name, so 'sample.owner' falls
            // to the default branch.
            switch (fieldName)
            {
                case "SAMPLE.OWNER":
                    displayColumnName = I18N.GetLocalText(11603, "Owner");
                    break;
                case "SAMPLE.SSTATUS":
                    displayColumnName = I18N.GetLocalText(5745, "Sample Status");
                    break;
                case "SAMPLE.LOCCODE":
                    // Fields with a lookup pass their localized label through
                    // DataFieldLookup.GetLookUpString with theConnection, so these cases depend on
                    // the shared connection being set.
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11589, "Location Code"), DataFieldLookup.LookUpFieldType.locationCode, theConnection);
                    break;
                case "SAMPLE.LOCDESCR":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.locationDescription, theConnection);
                    break;
                case "SAMPLE.LOGBATCH":

                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11856, "Login Batch"), DataFieldLookup.LookUpFieldType.loginBatch, theConnection);
                    break;
                case "SAMPLE.LOGUSER":
                    displayColumnName = I18N.GetLocalText(11841, "Log User");
                    break;
                case "SAMPLE.SUBDATE":
                    displayColumnName = I18N.GetLocalText(11842, "Submit Date");
                    break;
                case "SAMPLE.SAMPCOL":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11843, "Sample Collection"), DataFieldLookup.LookUpFieldType.sampCollector, theConnection);
                    break;
                case "SAMPLE.COLDATE":
                    displayColumnName = I18N.GetLocalText(11601, "Collection Date");
                    break;
                case "SAMPLE.RDUEDATE":
                    displayColumnName = I18N.GetLocalText(11844, "Report Due Date");
                    break;
                case "SAMPLE.DUEDATE":
                    displayColumnName = I18N.GetLocalText(11845, "Due Date");
                    break;
                case "SAMPLE.DOVAL":
                    displayColumnName = I18N.GetLocalText(11829, "Do validation");
                    break;
                case "SAMPLE.VALUSER":
                    displayColumnName = I18N.GetLocalText(11846, "Validation User");
                    break;
                case "SAMPLE.VALDATE":
                    displayColumnName = I18N.GetLocalText(11847, "Validation Date");
                    break;
                case "SAMPLE.REPNAME":
                    displayColumnName = I18N.GetLocalText(11606, "Report name");
                    break;
                case "SAMPLE.REPCOPIES":
                    displayColumnName = I18N.GetLocalText(11848, "Report Copies");
                    break;
                case "SAMPLE.DCOPY":
                    displayColumnName = I18N.GetLocalText(11849, "Disk Copy");
                    break;
                case "SAMPLE.REPDATE":
                    displayColumnName = I18N.GetLocalText(11850, "Report Date");
                    break;
                case "SAMPLE.REPADD1":
                    displayColumnName = I18N.GetLocalText(11784, "Report address line 1");
                    break;
                case "SAMPLE.REPADD2":
                    displayColumnName = I18N.GetLocalText(11785, "Report address line 2");
                    break;
                case "SAMPLE.REPADD3":
                    displayColumnName = I18N.GetLocalText(11786, "Report address line 3");
                    break;
                case "SAMPLE.REPADD4":
                    displayColumnName = I18N.GetLocalText(11787, "Report address line 4");
                    break;
                case "SAMPLE.REPADD5":
                    displayColumnName = I18N.GetLocalText(11788, "Report address line 5");
                    break;
                case "SAMPLE.DOINV":
                    displayColumnName = I18N.GetLocalText(11828, "Do invoicing");
                    break;
                case "SAMPLE.INVNAME":
                    displayColumnName = I18N.GetLocalText(11612, "Invoice name");
                    break;
                case "SAMPLE.BILLRATE":
                    displayColumnName = I18N.GetLocalText(11775, "Billing rate");
                    break;
                case "SAMPLE.PRICELIST":
                    displayColumnName = I18N.GetLocalText(11783, "Price list");
                    break;
                case "SAMPLE.INVDATE":
                    displayColumnName = I18N.GetLocalText(11851, "Invoice Date");
                    break;
                case "SAMPLE.INVNO":
                    displayColumnName = I18N.GetLocalText(11852, "Invoice Number");
                    break;
                case "SAMPLE.INVADD1":
                    displayColumnName = I18N.GetLocalText(12222, "Invoicing address Line 1");
                    break;
                case "SAMPLE.INVADD2":
                    displayColumnName = I18N.GetLocalText(12223, "Invoicing address Line 2");
                    break;
                case "SAMPLE.INVADD3":
                    displayColumnName = I18N.GetLocalText(12224, "Invoicing address Line 3");
                    break;
                case "SAMPLE.INVADD4":
                    displayColumnName = I18N.GetLocalText(12225, "Invoicing address Line 4");
                    break;
                case "SAMPLE.INVADD5":
                    displayColumnName = I18N.GetLocalText(12226, "Invoicing address Line 5");
                    break;
                case "SAMPLE.PONUMBER":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11853, "Purchase Number"), DataFieldLookup.LookUpFieldType.ponumber, theConnection);
                    break;
                case "SAMPLE.PROJECT":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11792, "Project account code (PROJ)"), DataFieldLookup.LookUpFieldType.project, theConnection);
                    break;
                case "SAMPLE.DOSPEC":
                    displayColumnName = I18N.GetLocalText(11595, "Check specifications");
                    break;
                case "SAMPLE.COMTMASK":
                    displayColumnName = I18N.GetLocalText(11790, "Special information form");
                    break;
                case "SAMPLE.EXPDATE":
                    displayColumnName = I18N.GetLocalText(11854, "Expected Date");
                    break;
                case "SAMPLE.MODDATE":
                    displayColumnName = I18N.GetLocalText(11826, "Modified on");
                    break;
                case "SAMPLE.MODUSER":
                    displayColumnName = I18N.GetLocalText(11827, "Modified by");
                    break;
                case "SAMPLE.CURRENT_STATE":
                    displayColumnName = I18N.GetLocalText(11409, "Current State");
                    break;
                case "SAMPLE.SREADOWNER":
                    displayColumnName = I18N.GetLocalText(11855, "Sample Read Owner");
                    break;
                default:
                    // A name containing SUSERFLDS loses its first ten characters, the nine of
                    // SUSERFLDS plus the dot, so 'SUSERFLDS.COLOR' becomes 'COLOR'. Any other
                    // unknown name, such as 'SAMPLE.EXTRA', is returned whole.
                    if (fieldName.Contains("SUSERFLDS"))
                    {
                        displayColumnName = fieldName.Remove(0, "SUSERFLDS".Length + 1);
                    }
                    else
                    {
                        displayColumnName = fieldName;
                    }
                    break;
            }
            return displayColumnName;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// This function returns the Criteria code.
    /// </summary>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public string GetCriteriaCode(string fieldName)
    {
        string CriteriaCode;
        try
        {
            // PopulateConditionFldDatatable shows these codes in brackets after the label. An
            // empty code means the label appears with no bracket.
            switch (fieldName)
            {
                case "SAMPLE.OWNER":
                    CriteriaCode = "";
                    break;
                case "SAMPLE.SSTATUS":
                    CriteriaCode = "SSTA";
                    break;
                case "SAMPLE.LOCCODE":
                    CriteriaCode = "LCOD";
                    break;
                case "SAMPLE.LOCDESCR":
                    CriteriaCode = "DSCR";
                    break;
                case "SAMPLE.LOGBATCH":
                    CriteriaCode = "LBAT";
                    break;
                case "SAMPLE.LOGUSER":
                    CriteriaCode = "LUSR";
                    break;
                case "SAMPLE.SUBDATE":
                    CriteriaCode = "SDAT";
                    break;
                case "SAMPLE.SAMPCOL":
                    CriteriaCode = "SCOL";
                    break;
                case "SAMPLE.COLDATE":
                    CriteriaCode = "CDAT";
                    break;
                case "SAMPLE.RDUEDATE":
                    CriteriaCode = "";
                    break;
                case "SAMPLE.DUEDATE":
                    CriteriaCode = "DDAT";
                    break;
                case "SAMPLE.DOVAL":
                    CriteriaCode = "DVAL";
                    break;
                case "SAMPLE.VALUSER":
                    CriteriaCode = "VUSR";
                    break;
                case "SAMPLE.VALDATE":
                    CriteriaCode = "VDAT";
                    break;
                case "SAMPLE.REPNAME":
                    CriteriaCode = "";
                    break;
                case "SAMPLE.REPCOPIES":
                    CriteriaCode = "RCOP";
                    break;
                case "SAMPLE.DCOPY":
                    CriteriaCode = "";
                    break;
                case "SAMPLE.REPDATE":
                    CriteriaCode = "RDAT";
                    break;
                case "SAMPLE.REPADD1":
                    CriteriaCode = "RAD1";
                    break;
                case "SAMPLE.REPADD2":
                    CriteriaCode = "RAD2";
                    break;
                case "SAMPLE.REPADD3":
                    CriteriaCode = "RAD3";
                    break;
                case "SAMPLE.REPADD4":
                    CriteriaCode = "RAD4";
                    break;
                case "SAMPLE.REPADD5":
                    CriteriaCode = "RAD5";
                    break;
                case "SAMPLE.DOINV":
                    CriteriaCode = "DINV";
                    break;
                case "SAMPLE.INVNAME":
                    CriteriaCode = "INAME";
                    break;
                case "SAMPLE.BILLRATE":
                    CriteriaCode = "BRAT";
                    break;
                case "SAMPLE.PRICELIST":
                    CriteriaCode = "PLST";
                    break;
                case "SAMPLE.INVDATE":
                    CriteriaCode = "IDAT";
                    break;
                case "SAMPLE.INVNO":
                    CriteriaCode = "INUM";
                    break;
                case "SAMPLE.INVADD1":
                    CriteriaCode = "BAD1";
                    break;
                case "SAMPLE.INVADD2":
                    CriteriaCode = "BAD2";
                    break;
                case "SAMPLE.INVADD3":
                    CriteriaCode = "BAD3";
                    break;
                case "SAMPLE.INVADD4":
                    CriteriaCode = "BAD4";
                    break;
                case "SAMPLE.INVADD5":
                    CriteriaCode = "BAD5";
                    break;
                case "SAMPLE.PONUMBER":
                    CriteriaCode = "PORD";
                    break;
                case "SAMPLE.PROJECT":
                    CriteriaCode = "PROJ";
                    break;
                case "SAMPLE.DOSPEC":
                    CriteriaCode = "DSPC";
                    break;
                case "SAMPLE.COMTMASK":
                    CriteriaCode = "CMSK";
                    break;
                case "SAMPLE.EXPDATE":
                    CriteriaCode = "";
                    break;
                case "SAMPLE.MODDATE":
                    CriteriaCode = "";
                    break;
                case "SAMPLE.MODUSER":
                    CriteriaCode = "";
                    break;
                case "SAMPLE.CURRENT_STATE":
                    CriteriaCode = "";
                    break;
                case "SAMPLE.SREADOWNER":
                    CriteriaCode = "";
                    break;
                default:
                    // Names not listed come back unchanged. An unlisted SAMPLE column EXTRA is
                    // therefore shown as 'SAMPLE.EXTRA (SAMPLE.EXTRA)'.
                    CriteriaCode = fieldName;
                    break;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return CriteriaCode;
    }

    /// <summary>
    /// This fucntion returns the Criteria Type.
    /// </summary>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public string GetCriteriaType(string fieldName)
    {
        string CriteriaType;
        try
        {
            // Expects a .NET type full name such as System.String. The comparison ignores case and
            // a null argument throws.
            switch (fieldName.ToUpper())
            {
                case "SYSTEM.STRING":
                    CriteriaType = "TEXT";
                    break;
                case "SYSTEM.DATETIME":
                    CriteriaType = "DATE";
                    break;
                default:
                    CriteriaType = "TEXT";
                    break;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return CriteriaType;
    }

    /// <summary>
    /// This method returns the date value from keyword passed.
    /// </summary>
    /// <param name="strKeyword"></param>
    /// <returns></returns>
    public string GetDateFromKeyword(string strKeyword)
    {
        // Starts empty, so a keyword matching no case returns an empty string.
        string strActDate = "";
        try
        {
            DateTime dtTemp;
            //D-0 Today
            //D-1 Yesterday
            //D-7 7days back
            //D-30 30days back
            //D-60 60days back
            //D+1 Tomorrow
            //D+7 7days forward
            //D+30 30days forward
            //D+60 60days forward
            //YS Year start
            //YE Year End 
            //MS Month start
            //ME Month End
            //QS Quarter start
            //QE Quarter ends

            switch (strKeyword.ToUpper().Trim())
            {
                // Keywords are matched after trimming and upper-casing, so ' d-1 ' counts as D-1.
                // A null keyword throws inside the outer try and is rethrown. Every result goes
                // through ToShortDateString, so its format follows the current thread culture.
                case "D-0":
                    dtTemp = System.DateTime.Now;
                    strActDate = dtTemp.Date.ToShortDateString();
                    break;
                case "D-1":
                    dtTemp = System.DateTime.Now;
                    strActDate = (dtTemp.Date.AddDays(-1)).ToShortDateString();
                    break;
                case "D-7":
                    strActDate = (System.DateTime.Now.Date.AddDays(-7)).ToShortDateString();
                    break;
                case "D-30":
                    strActDate = (System.DateTime.Now.Date.AddDays(-30)).ToShortDateString();
                    break;
                case "D-60":
                    strActDate = (System.DateTime.Now.Date.AddDays(-60)).ToShortDateString();
                    break;
                case "D+1":
                    strActDate = (System.DateTime.Now.Date.AddDays(1)).ToShortDateString();
                    break;
                case "D+7":
                    strActDate = (System.DateTime.Now.Date.AddDays(7)).ToShortDateString();
                    break;
                case "D+30":
                    strActDate = (System.DateTime.Now.Date.AddDays(30)).ToShortDateString();
                    break;
                case "D+60":
                    strActDate = (System.DateTime.Now.Date.AddDays(60)).ToShortDateString();
                    break;
                case "YS":
                    // The invariant culture reads this text as month/day/year, so the result is
                    // January 1 of the current year whatever the server culture.
                    strActDate = DateTime.Parse("01/01/" + System.DateTime.Now.Date.Year.ToString(), System.Globalization.CultureInfo.InvariantCulture).ToShortDateString();
                    break;
                case "YE":
                    // January 1 plus one year minus one day gives December 31 of the current year.
                    strActDate = DateTime.Parse("01/01/" + System.DateTime.Now.Date.Year.ToString(), System.Globalization.CultureInfo.InvariantCulture).AddYears(1).AddDays(-1).ToShortDateString();
                    break;
                case "MS":
                    // Day 1 of the current month and year.
                    strActDate = new DateTime(System.DateTime.Now.Date.Year, System.DateTime.Now.Date.Month, 1).ToShortDateString();
                    break;
                case "ME":
                    // Month end by day arithmetic. In a 31-day month, day 10 plus 21 days gives
                    // day 31. In any other month, day 10 plus 20 days gives day 30.
                    if (System.DateTime.Now.Date.Month == 1 || System.DateTime.Now.Date.Month == 3 || System.DateTime.Now.Date.Month == 5 || System.DateTime.Now.Date.Month == 7 || System.DateTime.Now.Date.Month == 8 || System.DateTime.Now.Date.Month == 10 || System.DateTime.Now.Date.Month == 12)
                    {
                        strActDate = (System.DateTime.Now.Date.AddDays(31 - System.DateTime.Now.Date.Day)).ToShortDateString();
                    }
                    else
                    {
                        strActDate = (System.DateTime.Now.Date.AddDays(30 - System.DateTime.Now.Date.Day)).ToShortDateString();
                    }
                    // February replaces the value set just above. A year divisible by 4 but not by
                    // 100, or divisible by 400, counts as leap and gives day 29; any other year
                    // gives day 28, so day 10 plus 18 days is day 28.
                    if (System.DateTime.Now.Date.Month == 2)
                    {
                        if ((System.DateTime.Now.Date.Year % 4 == 0 && System.DateTime.Now.Date.Year % 100 != 0) || (System.DateTime.Now.Date.Year % 4 == 0 && System.DateTime.Now.Date.Year % 400 == 0)) //Leap year
                        {
                            strActDate = (System.DateTime.Now.Date.AddDays(29 - System.DateTime.Now.Date.Day)).ToShortDateString();
                        }
                        else
                        {
                            strActDate = (System.DateTime.Now.Date.AddDays(28 - System.DateTime.Now.Date.Day)).ToShortDateString();
                        }
                    }
                    break;
                case "QS":
                    // Quarter start is day 1 of month 1, 4, 7 or 10, whichever begins the current
                    // quarter.
                    if (System.DateTime.Now.Date.Month == 1 || System.DateTime.Now.Date.Month == 2 || System.DateTime.Now.Date.Month == 3)
                    {
                        strActDate = DateTime.Parse("01/01/" + System.DateTime.Now.Date.Year.ToString(), System.Globalization.CultureInfo.InvariantCulture).ToShortDateString();
                    }
                    else if (System.DateTime.Now.Date.Month == 4 || System.DateTime.Now.Date.Month == 5 || System.DateTime.Now.Date.Month == 6)
                    {
                        strActDate = new DateTime(System.DateTime.Now.Date.Year, 4, 1).ToShortDateString();
                    }
                    else if (System.DateTime.Now.Date.Month == 7 || System.DateTime.Now.Date.Month == 8 || System.DateTime.Now.Date.Month == 9)
                    {
                        strActDate = new DateTime(System.DateTime.Now.Date.Year, 7, 1).ToShortDateString();
                    }
                    else if (System.DateTime.Now.Date.Month == 10 || System.DateTime.Now.Date.Month == 11 || System.DateTime.Now.Date.Month == 12)
                    {
                        strActDate = new DateTime(System.DateTime.Now.Date.Year, 10, 1).ToShortDateString();
                    }
                    break;
                case "QE":
                    if (System.DateTime.Now.Date.Month == 1 || System.DateTime.Now.Date.Month == 2 || System.DateTime.Now.Date.Month == 3)
                    {
                        // Moves to the quarter's last month, then to its last day: month 2 day 15
                        // becomes month 3 day 15, and adding 16 days gives month 3 day 31.
                        strActDate = (System.DateTime.Now.Date.AddMonths(3 - System.DateTime.Now.Date.Month).AddDays(31 - System.DateTime.Now.Date.Day)).ToShortDateString();
                    }
                    else if (System.DateTime.Now.Date.Month == 4 || System.DateTime.Now.Date.Month == 5 || System.DateTime.Now.Date.Month == 6)
                    {
                        // The second and third quarters end on day 30. Month 5 day 15 becomes
                        // month 6 day 15, and adding 15 days gives day 30. Month 9 works the same
                        // way in the next branch.
                        strActDate = (System.DateTime.Now.Date.AddMonths(6 - System.DateTime.Now.Date.Month).AddDays(30 - System.DateTime.Now.Date.Day)).ToShortDateString();
                    }
                    else if (System.DateTime.Now.Date.Month == 7 || System.DateTime.Now.Date.Month == 8 || System.DateTime.Now.Date.Month == 9)
                    {
                        strActDate = (System.DateTime.Now.Date.AddMonths(9 - System.DateTime.Now.Date.Month).AddDays(30 - System.DateTime.Now.Date.Day)).ToShortDateString();
                    }
                    else if (System.DateTime.Now.Date.Month == 10 || System.DateTime.Now.Date.Month == 11 || System.DateTime.Now.Date.Month == 12)
                    {
                        // Month 11 day 5 becomes month 12 day 5, and adding 26 days gives day 31.
                        strActDate = (System.DateTime.Now.Date.AddMonths(12 - System.DateTime.Now.Date.Month).AddDays(31 - System.DateTime.Now.Date.Day)).ToShortDateString();
                    }
                    break;
            }

            try
            {
                // Any keyword starting with D- or D+ is parsed again here, so D-14 or D+90 work
                // too, and the listed D cases above are recomputed with the same result. A keyword
                // shorter than two characters makes Substring throw, and a non-numeric tail such
                // as D-X makes Convert.ToInt32 throw; both end in the catch below.
                if (strKeyword.ToUpper().Trim().Substring(0, 2) == "D-")
                {
                    // The number after the sign is a day count, so D-45 subtracts 45 days from
                    // today's date.
                    int nMonth = Convert.ToInt32(strKeyword.ToUpper().Trim().Substring(2, strKeyword.ToUpper().Trim().Length - 2));
                    strActDate = (System.DateTime.Now.Date.AddDays(-nMonth)).ToShortDateString();
                }
                else if (strKeyword.ToUpper().Trim().Substring(0, 2) == "D+")
                {
                    int nMonth = Convert.ToInt32(strKeyword.ToUpper().Trim().Substring(2, strKeyword.ToUpper().Trim().Length - 2));
                    strActDate = (System.DateTime.Now.Date.AddDays(nMonth)).ToShortDateString();
                }
            }
            catch
            {
                // Only a keyword that fits neither a switch case nor the offset form reaches here,
                // and its result is an empty string.
                strActDate = "";
            }

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return Convert.ToString(strActDate);
    }

    /// <summary>
    /// This function returns template structure
    /// </summary>
    /// <param name="DBName"></param>
    /// <returns></returns>
    private DataTable FillResultTemplate(string DBName, string DBType)
    {
        try
        {
            // Returns only the first table of the set built by the inherited
            // PopulateTemplateInResultEntry; a set with no tables makes Tables[0] throw.
            return this.PopulateTemplateInResultEntry(DBName, DBType).Tables[0];
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //To check user has necessary previleges to perform the task.
    public bool IsUserPrivileged(string appPrivs, int strUserId)
    {
        LWPlatform.WebAuthentication webAuthObj = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
        string strSQL = string.Empty;
        try
        {
            // A null or empty privilege string means the item needs no privilege, so no query is
            // sent.
            if ((appPrivs == null) || (appPrivs == ""))
            {
                return true;
            }
            else
            {
                // Looks for a PRIV resource of this user whose value equals the whole privilege
                // string. Single quotes are doubled so the value stays one SQL literal.
                strSQL = "SELECT URVALUE FROM URESOURCE WHERE UNUMBER = " + Convert.ToString(strUserId) + " AND URTYPE = 'PRIV' AND URVALUE = '" + appPrivs.Replace("'", "''") + "'";
                // Uses the shared connection; if theConnection is null this throws, and the catch
                // records this query.
                object privilegeResource = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
                if (privilegeResource != null)
                {
                    return true;
                }
            }
            return false;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, webAuthObj.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, webAuthObj.DatabaseType);
            }
            throw ex;
        }
    }

    //Method to search the Tree Node for adding child nodes
    private TreeNode SearchTreeNode(TreeNode searchNode, string treeNodeName)
    {
        try
        {
            // Depth-first, pre-order search by Value: first the node itself, then each child in
            // order with that child's subtree, so the first match in that order wins. Returns null
            // when nothing matches.
            if (searchNode.Value == treeNodeName)
            {
                return searchNode;
            }
            foreach (TreeNode cNode in searchNode.ChildNodes)
            {
                if (cNode.Value == treeNodeName)
                {
                    return cNode;
                }
                TreeNode rNode = SearchTreeNode(cNode, treeNodeName);
                if (rNode != null)
                {
                    return rNode;
                }
            }
            return null;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //To get the list of menu's to which the logged in user has got access to.
    public DataTable LoadMasterMenuList(int strUserId, string strSelLanguage)
    {
        LWPlatform.WebAuthentication webAuthObj = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
        string strSQL = string.Empty;

        try
        {
            //Load WebMenu XML
            if (theConnection != null)
            {
                //Create datatable for storing menu details.
                MenuDataTable = new DataTable();
                // The English config menu is always read first. It is the reference that
                // GetActualMenuName uses to map localised items back to English names. If it is
                // missing, englishMenuXml is null and englishMenuXml.ToString() throws.
                strSQL = "SELECT DATA FROM DATASTORE WHERE KEY1='CONFIG' AND KEY2='WEBMENU' AND UPPER(KEY3) = 'ENGLISH'";
                object englishMenuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString()));

                //Read WebMenu Xml for the user, by the user's menu name or else by the selected language
                string strUserMenuName = getUserMenuName(strUserId);
                // An empty name means the user has no WEBMENU resource, so the selected language
                // is used as the resource value instead. With a name present, that name is used,
                // compared case-insensitively.
                if (string.IsNullOrEmpty(strUserMenuName))
                {
                    strSQL = "SELECT URDATA FROM URESOURCE WHERE UNUMBER = " + Convert.ToString(strUserId) + " AND URTYPE = 'WEBMENU' AND UPPER(URVALUE)='" + strSelLanguage.ToUpper().Replace("'", "''") + "'";
                }
                else
                {
                    strSQL = "SELECT URDATA FROM URESOURCE WHERE UNUMBER = " + Convert.ToString(strUserId) + " AND URTYPE = 'WEBMENU' AND UPPER(URVALUE)='" + strUserMenuName.ToUpper().Replace("'", "''") + "'";
                }

                // Null when the user has no menu stored under that value.
                object menuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString()));

                if (menuXml != null)
                {
                    // First pass, master mode: adds permitted top-level items to MenuDataTable and
                    // records nested items' privileges in the configuration settings.
                    PopulateMenus(true, this.MenuDataTable, strUserId, 0, menuXml.ToString(), englishMenuXml.ToString());
                }
                // The fallback runs whenever nothing was added. That covers a missing user menu
                // and also a user menu whose top-level items were all removed by the session or
                // privilege filters.
                if (MenuDataTable.Rows.Count == 0)
                {
                    //If WebMenu XML doesn't exist for the user read general config menu.
                    strSQL = "SELECT DATA FROM DATASTORE WHERE KEY1='CONFIG' AND KEY2='WEBMENU' AND UPPER(KEY3) = '" + strSelLanguage.ToUpper().Replace("'", "''") + "'";
                    // Tries the configuration menu for the selected language first, then the
                    // English one.
                    menuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString()));

                    if (menuXml == null)
                    {
                        strSQL = "SELECT DATA FROM DATASTORE WHERE KEY1='CONFIG' AND KEY2='WEBMENU' AND UPPER(KEY3) = 'ENGLISH'";
                        menuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString()));
                    }

                    if (menuXml != null)
                    {
                        // PopulateMenus adds columns only to a table that has none, so this pass
                        // reuses any columns added by the first pass. Page-privilege entries from
                        // the first pass stay, since only missing keys are added.
                        PopulateMenus(true, this.MenuDataTable, strUserId, 1, menuXml.ToString(), englishMenuXml.ToString());

                    }
                }


                englishMenuXml = null;
                menuXml = null;
            }
            else if (theConnection == null)
            {
                // With no connection the caller gets null, not an empty table.
                return null;
            }
            return MenuDataTable;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, webAuthObj.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, webAuthObj.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// Returns the value of the first WEBMENU resource row found for the user, or an empty string
    /// if there is none. A stored null arrives as DBNull, whose ToString is also empty.
    /// </summary>
    private string getUserMenuName(int strUserId)
    {
        string strSQL = "SELECT URVALUE FROM URESOURCE WHERE UNUMBER = " + Convert.ToString(strUserId) + " AND URTYPE = 'WEBMENU'";
        object userMenuName = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString()));
        if (userMenuName != null)
        {
            return userMenuName.ToString();
        }
        else
            return "";
    }
    /// <summary>
    /// This Method populates the Menudatatable based on the Type whether it is the master menu or the child menu
    /// </summary>
    /// <param name="IsMasterMenu"></param>
    /// <param name="MenuDataTable"></param>
    /// <returns></returns>
    private DataTable PopulateMenus(bool IsMasterMenu, DataTable MenuDataTable, int strUserId, int intCounter, string theObject, string theObject_DefMenu)
    {
        // Parses one stored menu document into rows. The MenuDataTable parameter hides the field
        // of the same name, but both loaders pass this.MenuDataTable, so the column check and the
        // added rows refer to one table.
        try
        {
            // Adds the eleven menu columns to this.MenuDataTable, unless the user's menu pass
            // already added them before the fallback pass. Rows built below index these columns by
            // name, so this must run before any NewRow call.
            if (this.MenuDataTable.Columns.Count == 0)
            {
                CreatDataTable();
            }
            DataRow menuRow;
            //taking session type from session has to check for user / admin screens
            List<string> lstOfStskscrns = MenuForUserBasedOnSessionType();
            if (IsMasterMenu)
            {
                XmlDataDocument xmlDoc = new XmlDataDocument();
                // Settings object from getInstance. Master mode writes UserID, the page-privilege
                // map, WebMenu and three Hide flags into it.
                ConfigurationSettings configSettings = ConfigurationSettings.getInstance();
                // Whitespace between elements is not kept on load, so it does not add to the
                // ChildNodes counts used below.
                xmlDoc.PreserveWhitespace = false;
                xmlDoc.LoadXml(theObject.ToString());

                configSettings.UserID = strUserId;

                if (xmlDoc.HasChildNodes)
                {
                    // The first child of the document must be the root element, and the root's
                    // first child holds the items. An XML declaration or comment placed first
                    // would shift these indexes.
                    XmlNode tempNode2 = xmlDoc.ChildNodes[0].ChildNodes[0];

                    if (tempNode2.HasChildNodes)
                    {
                        for (int index = 0; index < tempNode2.ChildNodes.Count; index++)
                        {
                            // Each item is either a top-level row candidate or a nested page whose
                            // privilege is recorded. For a nested page the command line is
                            // upper-cased and its leading dots trimmed, so './Results.aspx'
                            // becomes the key '/RESULTS.ASPX'. The key is stored with its PRIVS
                            // value unless it is already present.
                            XmlNode tempNode = tempNode2.ChildNodes[index];
                            ConfigMenuItem entry = new ConfigMenuItem();

                            // Top-level items are those whose PARENT is exactly FOLDER or,
                            // ignoring case, MENU GROUP.
                            if ((tempNode.Attributes["PARENT"].Value.ToString() == "FOLDER") || System.Convert.ToString(tempNode.Attributes["PARENT"].Value).ToUpperInvariant() == "MENU GROUP")
                            {
                                menuRow = MenuDataTable.NewRow();
                                menuRow["NAME"] = tempNode.Attributes["NAME"].Value.ToString().Trim();
                                menuRow["TYPE"] = tempNode.Attributes["TYPE"].Value.ToString().Trim();
                                menuRow["FILESPEC"] = tempNode.Attributes["FILESPEC"].Value.ToString().Trim();
                                menuRow["COMMANDLINE"] = tempNode.Attributes["COMMANDLINE"].Value.ToString().Trim();
                                menuRow["IMAGEINDEX"] = int.Parse(tempNode.Attributes["IMAGEINDEX"].Value.ToString().Trim());
                                menuRow["TOOLTIPTEXT"] = tempNode.Attributes["TOOLTIPTEXT"].Value.ToString().Trim();
                                menuRow["PRIVS"] = tempNode.Attributes["PRIVS"].Value.ToString().Trim();
                                menuRow["VISIBLE"] = bool.Parse(tempNode.Attributes["VISIBLE"].Value.ToString().Trim());
                                menuRow["ITEMINDEX"] = int.Parse(tempNode.Attributes["ITEMINDEX"].Value.ToString().Trim());

                                menuRow["PARENTNAME"] = tempNode.Attributes["PARENT"].Value.ToString().Trim();

                                // The English name is found by matching COMMANDLINE and ITEMINDEX
                                // in the English menu, so a localized item keeps its English
                                // identity. With no match the name is empty and the item fails the
                                // session check below.
                                menuRow["ACTMENUNAME"] = GetActualMenuName(theObject_DefMenu, tempNode.Attributes["COMMANDLINE"].Value.ToString().Trim(), int.Parse(tempNode.Attributes["ITEMINDEX"].Value.ToString().Trim()));

                                //user privileges based on session type
                                if (lstOfStskscrns.Contains((string)menuRow["ACTMENUNAME"]))
                                {
                                    // Two filters in order: the English name must be in the
                                    // session list, and then the user needs the item's privilege.
                                    // Privilege queries run only for items that pass the first
                                    // filter.
                                    if (IsUserPrivileged(Convert.ToString(menuRow["PRIVS"]), strUserId))
                                    {
                                        MenuDataTable.Rows.Add(menuRow);
                                    }
                                }
                            }
                            else if (!configSettings.DictPagePrivs.ContainsKey(tempNode.Attributes["COMMANDLINE"].Value.ToString().ToUpperInvariant().TrimStart('.')))
                                configSettings.DictPagePrivs.Add(tempNode.Attributes["COMMANDLINE"].Value.ToString().ToUpperInvariant().TrimStart('.'), tempNode.Attributes["PRIVS"].Value.ToString().Trim());
                        }
                    }
                    // Root attributes are optional. When any exist, the whole menu XML is stored
                    // in WebMenu, and HideMenu, HideResult and HideReportCreation are read by
                    // exact, case-sensitive name. Boolean.Parse accepts only true or false in any
                    // letter case, so other text throws.
                    if (xmlDoc.DocumentElement.Attributes.Count > 0)
                    {
                        configSettings.WebMenu = theObject.ToString();

                        foreach (XmlAttribute xmlAttr in xmlDoc.DocumentElement.Attributes)
                        {
                            if (xmlAttr.Name == "HideMenu")
                                configSettings.HideMenu = Boolean.Parse(xmlAttr.Value);
                            else if (xmlAttr.Name == "HideResult")
                                configSettings.HideResult = Boolean.Parse(xmlAttr.Value);
                            else if (xmlAttr.Name == "HideReportCreation")
                                configSettings.HideReportCreation = Boolean.Parse(xmlAttr.Value);
                        }
                    }

                }
            }
            else
            {
                // Child mode takes the opposite set: only items that are not top-level become
                // rows. They are filtered by privilege alone, with no session check, and no
                // configuration settings are written.
                XmlDataDocument xmlDoc = new XmlDataDocument();
                xmlDoc.PreserveWhitespace = false;
                xmlDoc.LoadXml(theObject.ToString());
                if (xmlDoc.HasChildNodes)
                {
                    XmlNode tempNode2 = xmlDoc.ChildNodes[0].ChildNodes[0];
                    if (tempNode2.HasChildNodes)
                    {
                        for (int index = 0; index < tempNode2.ChildNodes.Count; index++)
                        {
                            XmlNode tempNode = tempNode2.ChildNodes[index];
                            ConfigMenuItem entry = new ConfigMenuItem();

                            if (!(tempNode.Attributes["PARENT"].Value.ToString() == "FOLDER") && System.Convert.ToString(tempNode.Attributes["PARENT"].Value).ToUpperInvariant() != "MENU GROUP")
                            {
                                menuRow = MenuDataTable.NewRow();
                                menuRow["NAME"] = tempNode.Attributes["NAME"].Value.ToString().Trim();
                                menuRow["TYPE"] = tempNode.Attributes["TYPE"].Value.ToString().Trim();
                                menuRow["FILESPEC"] = tempNode.Attributes["FILESPEC"].Value.ToString().Trim();
                                menuRow["COMMANDLINE"] = tempNode.Attributes["COMMANDLINE"].Value.ToString().Trim();
                                menuRow["IMAGEINDEX"] = int.Parse(tempNode.Attributes["IMAGEINDEX"].Value.ToString().Trim());
                                menuRow["TOOLTIPTEXT"] = tempNode.Attributes["TOOLTIPTEXT"].Value.ToString().Trim();
                                menuRow["PRIVS"] = tempNode.Attributes["PRIVS"].Value.ToString().Trim();
                                menuRow["VISIBLE"] = bool.Parse(tempNode.Attributes["VISIBLE"].Value.ToString().Trim());
                                menuRow["ITEMINDEX"] = int.Parse(tempNode.Attributes["ITEMINDEX"].Value.ToString().Trim());
                                menuRow["PARENTNAME"] = tempNode.Attributes["PARENT"].Value.ToString().Trim();

                                menuRow["ACTMENUNAME"] = GetActualMenuName(theObject_DefMenu, tempNode.Attributes["COMMANDLINE"].Value.ToString().Trim(), int.Parse(tempNode.Attributes["ITEMINDEX"].Value.ToString().Trim()));

                                if (IsUserPrivileged(Convert.ToString(menuRow["PRIVS"]), strUserId))
                                {
                                    MenuDataTable.Rows.Add(menuRow);
                                }
                            }
                        }
                    }
                }
            }

            // Returns the same table object it filled.
            return MenuDataTable;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //This function retuns the string list of screens based on the user session type
    private List<string> MenuForUserBasedOnSessionType()
    {
        try
        {
            // Every session type gets Reports. REGULAR adds Explorer, TESTER adds Explorer and
            // Login, and SamplingUser adds five screens; ADMIN, like any type not listed, gets
            // Reports alone. These names are compared exactly and case-sensitively with English
            // menu names.
            List<string> lstOfSets = new List<string>();

            lstOfSets.Add("Reports");

            LWPlatform.WebAuthentication webAuthObj = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            LWPlatform.SessionType sessionType = webAuthObj.Session_Type;
            switch (sessionType)
            {
                case LWPlatform.SessionType.REGULAR:
                    lstOfSets.Add("Explorer");
                    break;

                case LWPlatform.SessionType.TESTER:
                    lstOfSets.Add("Explorer");
                    lstOfSets.Add("Login");
                    break;

                case LWPlatform.SessionType.SamplingUser:
                    lstOfSets.Add("Explorer");
                    lstOfSets.Add("Login");
                    lstOfSets.Add("Results Entry");
                    lstOfSets.Add("User Mgmt");
                    lstOfSets.Add("Email Config");
                    break;

                case LWPlatform.SessionType.ADMIN:
                    break;
            }
            return lstOfSets;
        }
        catch
        {
            throw;
        }
    }

    public DataTable LoadChildMenuList(int strUserId, string strSelLanguage)
    {
        // Same three-step lookup as LoadMasterMenuList, but the user's menu is always chosen by
        // the selected language, never through getUserMenuName, and PopulateMenus runs in child
        // mode.
        LWPlatform.WebAuthentication webAuthObj = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
        string strSQL = string.Empty;

        try
        {
            //Load WebMenu XML
            if (theConnection != null)
            {
                //Create datatable for storing menu details.
                MenuDataTable = new DataTable();

                // The English menu is read first as the name reference. If it is absent,
                // englishMenuXml.ToString() throws once any menu is found.
                strSQL = "SELECT DATA FROM DATASTORE WHERE KEY1='CONFIG' AND KEY2='WEBMENU' AND UPPER(KEY3) = 'ENGLISH'";
                object englishMenuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString()));

                //Read WebMenu Xml for the user
                strSQL = "SELECT URDATA FROM URESOURCE WHERE UNUMBER = " + Convert.ToString(strUserId) + " AND URTYPE = 'WEBMENU' AND UPPER(URVALUE)='" + strSelLanguage.ToUpper().Replace("'", "''") + "'";
                object menuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString()));

                if (menuXml != null)
                {
                    PopulateMenus(false, this.MenuDataTable, strUserId, 0, menuXml.ToString(), englishMenuXml.ToString());
                }
                // The fallback also runs when the user's menu had no permitted nested items.
                if (MenuDataTable.Rows.Count == 0)
                {
                    //If WebMenu XML doesn't exist for the user read general config menu.
                    strSQL = "SELECT DATA FROM DATASTORE WHERE KEY1='CONFIG' AND KEY2='WEBMENU' AND UPPER(KEY3) = '" + strSelLanguage.ToUpper().Replace("'", "''") + "'";
                    menuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString()));
                    if (menuXml == null)
                    {
                        strSQL = "SELECT DATA FROM DATASTORE WHERE KEY1='CONFIG' AND KEY2='WEBMENU' AND UPPER(KEY3) = 'ENGLISH'";
                        menuXml = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL.ToString()));
                    }

                    if (menuXml != null)
                    {
                        PopulateMenus(false, this.MenuDataTable, strUserId, 1, menuXml.ToString(), englishMenuXml.ToString());
                    }
                }


                englishMenuXml = null;
                menuXml = null;
            }
            else if (theConnection == null)
            {
                // With no connection the caller gets null, not an empty table.
                return null;
            }
            return MenuDataTable;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, webAuthObj.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, webAuthObj.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// This function returns the current user's sample ownership string.
    /// </summary>
    /// <param name="StrUserID"></param>
    /// <returns></returns>
    public string GetSampleOwnershipString(int StrUserID)
    {
        try
        {
            // Delegates to CommonFunctions with the shared connection, asking for the SampleRead
            // form of the owner query.
            CommonFunctions cmf = new CommonFunctions(theConnection);
            return cmf.BuildOwnerQuery4User(StrUserID, CommonFunctions.QueryType.SampleRead);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// This method returns the first user filed
    /// </summary>
    /// <param name="DBName"></param>
    /// <returns></returns>
    public string GetFirstuserField(string DBName, string DBType)
    {
        string sqlCmd = string.Empty;
        try
        {
            System.Data.DataSet dsCritCode = new System.Data.DataSet();
            string firstColumn = "";
            LWPlatform.WebAuthentication webAuthObj = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            // Like PopulateConditionFldDatatable, replaces the shared connection with one from the
            // session.
            theConnection = webAuthObj.CreateDatabase();
            if (theConnection != null)
            {
                //Get user defined fields
                sqlCmd = "SELECT * FROM SUSERFLDS WHERE SAMPNO = '~'";
                dsCritCode = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sqlCmd,DBType));
                // Skips the column at position 0 and returns the one at position 1 as
                // ',SUSERFLDS.NAME', so columns SAMPNO and COLOR give ',SUSERFLDS.COLOR'. A
                // one-column table or a null connection gives an empty string.
                if (dsCritCode.Tables[0].Columns.Count > 1)
                {
                    firstColumn = ",SUSERFLDS." + dsCritCode.Tables[0].Columns[1].Caption.ToString();
                }
                else
                {
                    firstColumn = "";
                }
            }
            return firstColumn;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sqlCmd, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sqlCmd, DBType);
            }
            throw ex;
        }
    }

    //This method is to parse XmL data to show the html side
    public string ParseXml(string s)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            // Escapes only < and >, so 'a<b>&c' becomes 'a&lt;b&gt;&c' with the ampersand and any
            // quotes left as they are. A null string throws.
            foreach (char c in s.ToCharArray())
            {
                switch (c)
                {
                    case '<':
                        sb.Append("&lt;");
                        break;
                    case '>':
                        sb.Append("&gt;");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //This method is to reverse parse XmL data to show the html side
    public string ReverseParseXml(string s)
    {
        // Undoes ParseXml for text that had no literal '&lt;' or '&gt;' beforehand; such text
        // would also turn into angle brackets here.
        try
        {
            // Only the entities that ParseXml writes are turned back into angle brackets; the rest
            // keeps its letter case, so "&lt;a&gt;" comes back as "<a>".
            s = s.Replace("&lt;", "<");
            s = s.Replace("&gt;", ">");
            return s;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Checks every ITEM element at any depth of the English menu and returns the trimmed NAME of
    /// one whose trimmed COMMANDLINE and ITEMINDEX both equal the arguments. The loop has no break,
    /// so if several items match, the last one wins. No match, or a null document, gives an empty
    /// string.
    /// </summary>
    private string GetActualMenuName(string theObject_DefMenu, string strUrl, int intItemIndex)
    {
        string strMenuName = "";
        XmlDocument xmlObjectDoc = new XmlDocument();
        if (theObject_DefMenu != null)
        {
            // The document is parsed again on each call, and PopulateMenus makes one call per row
            // it builds. An ITEM without COMMANDLINE or ITEMINDEX makes the attribute access below
            // throw.
            xmlObjectDoc.LoadXml(theObject_DefMenu);

            XmlNodeList nodeMenus = xmlObjectDoc.SelectNodes("//ITEM");

            for (int index = 0; index < nodeMenus.Count; index++)
            {
                if (nodeMenus[index] != null)
                {
                    XmlAttributeCollection menuAttrs = nodeMenus[index].Attributes;

                    if ((menuAttrs["COMMANDLINE"].Value.ToString().Trim() == strUrl) && (int.Parse(menuAttrs["ITEMINDEX"].Value.ToString().Trim()) == intItemIndex))
                        strMenuName = menuAttrs["NAME"].Value.ToString().Trim();
                }
            }
        }
        return strMenuName;
    }
}
