/*
 * A user control that shows configurable fields in a grid, lets the user tick fields as criteria
 * and reorder rows with up and down buttons. The field table lives in Session["DtConfigFields"]
 * and is rebound on every load. Ticked rows are read from and written to the table in
 * Session["DtCriteria"]. PopulateConfigGridView binds the grid and, on the first request,
 * translates headers and ticks rows already in the criteria table. GridSwapping reorders the
 * session table, then rebinds through PopulateConfigGridView.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using LWPlatform;
using System.Data;

public partial class Result_UserControls_SelectFields1 : System.Web.UI.UserControl
{
    /// <summary>
    /// Working reference that each method reassigns from Session["DtCriteria"], so the empty table
    /// created here is replaced before use.
    /// </summary>
    private DataTable DTFiledTemp = new DataTable();

    /// <summary>
    /// Grid cells are read by the keys Select, DispCriteria, CritCode, TableName, CritType and
    /// Criteria.
    /// </summary>
    protected Infragistics.Web.UI.GridControls.WebDataGrid ConfigGridView;
    protected System.Web.UI.WebControls.ImageButton BtnUpButton;
    protected System.Web.UI.WebControls.ImageButton BtnDownButton;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    public void PopulateConfigGridView(DataTable DtConfigFields)
    {
        try
        {
            // Stored only on the first request, so later postbacks rebind from the session copy,
            // which GridSwapping updates.
            if (!this.IsPostBack)
            {
                Session["DtConfigFields"] = DtConfigFields;
            }

            // Binds on every call so that the grid rows exist for CheckExistingCriteria,
            // GetSelectedCriteria and GridSwapping.
            ConfigGridView.DataSource = DtConfigFields;
            ConfigGridView.DataBind();

            //For I18N Algo
            if (!this.IsPostBack)
            {
                // Header translation and pre-ticking run once, on the first request; the Select
                // column header is left untranslated.
                foreach (GridField gfd in ConfigGridView.Columns) //Column fields
                {
                    if (gfd.Key != "Select")
                    {
                        gfd.Header.Text = UICommonFunctions.GetI18NString(gfd.Header.Text); //UI header in other languages
                    }
                }
                CheckExistingCriteria();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void CheckExistingCriteria()
    {
        try
        {
            DTFiledTemp = (DataTable)Session["DtCriteria"];
            if (DTFiledTemp != null)
            {
                foreach (GridRecord GR in ConfigGridView.Rows)
                {
                    foreach (DataRow DR in DTFiledTemp.Rows)
                    {
                        GridRecordItem dispCriteriaItem = GR.Items.FindItemByKey("DispCriteria");
                        // Matches on trimmed, upper-cased text against column 2 of the criteria
                        // table, the display text that GetSelectedCriteria writes there. For
                        // example, " Name" matches "NAME".
                        if (dispCriteriaItem.Value.ToString().Trim().ToUpper() == DR.ItemArray[2].ToString().Trim().ToUpper())
                        {
                            GR.Items.FindItemByKey("Select").Value = true;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    public void GetSelectedCriteria()
    {
        try
        {

            DTFiledTemp = (DataTable)Session["DtCriteria"];
            // Clear empties the session table in place and keeps its columns, so that table must
            // have at least eight columns for the row writes below.
            DTFiledTemp.Clear();

            DataRow criteriaRow;

            foreach (GridRecord Row in ConfigGridView.Rows)
            {
                // Compares the value as text, so a boolean true or any casing of the string "true"
                // counts as ticked.
                if (Row.Items.FindItemByKey("Select").Value.ToString().ToUpper() == "TRUE")
                {
                    criteriaRow = DTFiledTemp.NewRow();
                    criteriaRow[0] = Row.Items.FindItemByKey("CritCode").Value.ToString();
                    criteriaRow[1] = Row.Items.FindItemByKey("TableName").Value.ToString();
                    criteriaRow[2] = Row.Items.FindItemByKey("DispCriteria").Value.ToString();
                    criteriaRow[3] = 0;
                    criteriaRow[4] = "";
                    criteriaRow[5] = Row.Items.FindItemByKey("CritType").Value.ToString();
                    criteriaRow[6] = "";
                    // Column 7 holds a qualified name. For example, table "T" and criteria "C"
                    // give "T.C".
                    criteriaRow[7] = Row.Items.FindItemByKey("TableName").Value.ToString() + "." + Row.Items.FindItemByKey("Criteria").Value.ToString();
                    DTFiledTemp.Rows.Add(criteriaRow);

                }
            }

            // Stores a copy, so later changes to DTFiledTemp do not reach the session table.
            Session["DtCriteria"] = DTFiledTemp.Copy();

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Rebinds from the session table only when the grid has columns defined.
        if (ConfigGridView.Columns.Count > 0)
        {
            PopulateConfigGridView(Session["DtConfigFields"] as DataTable);
        }
    }

    protected void BtnUpButton_Click(object sender, EventArgs e)
    {

        try
        {
            GridSwapping(ConfigGridView, true, "Criteria");
        }
        catch (Exception ex)
        {
            // Errors are logged to the database, not rethrown, so a failed move leaves the page
            // running.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ADMIN.ToString(), LWPlatform.Error.LOG_TYPE.WEB.ToString());
        }
    }

    private void GridSwapping(WebDataGrid GridView, bool MoveUp, string ColumnKey)
    {
        try
        {
            if (GridView.Behaviors.Selection.SelectedRows.Count > 0)
            {
                // Paging is turned off for the swap and turned back on after the rebind below.
                if (GridView.Behaviors.Paging != null)
                {
                    GridView.Behaviors.Paging.Enabled = false;
                }
                // Relies on the grid being bound to a DataTable, which Page_Load has already
                // rebound from the session.
                DataTable tblSource = GridView.DataSource as DataTable;
                DataView tblDv = tblSource.DefaultView;

                if (GridView.Behaviors.Sorting.SortedColumns.Count > 0)
                {
                    GridView.Behaviors.Sorting.SortedColumns.Clear();
                }


                // TransIndex is the selected row and IIndex its neighbour. Moving up from index 2
                // gives neighbour 1. A move beyond either end fails the check below and changes
                // nothing.
                int TransIndex = GridView.Behaviors.Selection.SelectedRows[0].Index;
                int IIndex = (MoveUp) ? (TransIndex - 1) : (TransIndex + 1);

                if ((MoveUp && TransIndex > 0) || (!MoveUp && IIndex < GridView.Rows.Count))
                {
                    GridRecord GridRecUp = GridView.Rows[IIndex];
                    GridRecord GridRecDown = GridView.Rows[TransIndex];

                    string RTemUP = GridRecUp.Items.FindItemByKey(ColumnKey).Value.ToString();
                    string RTemDOWN = GridRecDown.Items.FindItemByKey(ColumnKey).Value.ToString();

                    int iStartInsert;
                    int iStartDel;
                    //this is to be executed when Filter exists
                    if (tblDv.RowFilter != "")
                    {
                        TransIndex = -1;
                        IIndex = -1;
                        for (iStartDel = 0; iStartDel < tblSource.Rows.Count; iStartDel++)
                        {
                            if (tblSource.Rows[iStartDel][ColumnKey].ToString() == RTemUP && IIndex == -1)
                            {
                                IIndex = iStartDel;
                            }
                            else if (tblSource.Rows[iStartDel][ColumnKey].ToString() == RTemDOWN && TransIndex == -1)
                            {
                                TransIndex = iStartDel;
                            }
                            else if (IIndex > -1 && TransIndex > -1) //Balancing search
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without a filter, the view is copied into a new table in view order, so
                        // the grid indices apply to it directly.
                        tblSource = tblDv.ToTable();
                    }
                    // Single quotes are doubled for the Select filter expression. Only the first
                    // match for each key is used.
                    DataRow[] ParamDrUP = tblSource.Select(ColumnKey + " = '" + RTemUP.Replace("'", "''") + "'");
                    DataRow[] ParamDrDOWN = tblSource.Select(ColumnKey + " = '" + RTemDOWN.Replace("'", "''") + "'");

                    if (ParamDrDOWN.Length > 0 && ParamDrUP.Length > 0)
                    {
                        // Swap trace for rows A,B,C with C selected and moving up (IIndex 1):
                        // removing B and inserting its copy at 2 gives A,C,B. Removing C and
                        // reinserting it at 1 gives A,C,B again, now with fresh rows.
                        DataRow NewRow = tblSource.NewRow();

                        for (iStartInsert = 0; iStartInsert < tblSource.Columns.Count; iStartInsert++)
                        {
                            NewRow[iStartInsert] = ParamDrUP[0].ItemArray[iStartInsert];
                        }

                        tblSource.Rows.RemoveAt(IIndex);
                        tblSource.Rows.InsertAt(NewRow, TransIndex);

                        NewRow = tblSource.NewRow();

                        for (iStartInsert = 0; iStartInsert < tblSource.Columns.Count; iStartInsert++)
                        {
                            NewRow[iStartInsert] = ParamDrDOWN[0].ItemArray[iStartInsert];
                        }

                        // The selected row's position has shifted after the first insert, so it is
                        // found again with IndexOf.
                        tblSource.Rows.RemoveAt(tblSource.Rows.IndexOf(ParamDrDOWN[0]));
                        tblSource.Rows.InsertAt(NewRow, IIndex);
                    }

                    // The grid is unbound before rebinding to the reordered table.
                    GridView.DataSource = null;
                    GridView.DataBind();
                    if (GridView.Behaviors.Paging != null)
                    {
                        GridView.Behaviors.Paging.Enabled = true;
                    }

                    // The reordered table becomes the source that Page_Load rebinds on later
                    // postbacks.
                    Session["DtConfigFields"] = tblSource;
                    PopulateConfigGridView(tblSource);
                    // Ticks Select on the record that held the selected row, captured before the
                    // rebind.
                    GridRecDown.Items.FindItemByKey("Select").Value = true;

                }

            }

        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    protected void BtnDownButton_Click(object sender, EventArgs e)
    {

        try
        {
            GridSwapping(ConfigGridView, false, "Criteria");
        }
        catch (Exception ex)
        {
            // Logs errors the same way as the up button.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ADMIN.ToString(), LWPlatform.Error.LOG_TYPE.WEB.ToString());
        }
    }
}
