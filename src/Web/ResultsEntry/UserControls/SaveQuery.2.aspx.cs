/*
 * Saves the current session's stepped query under a name and description, either for the current
 * user or publicly, and shows saved queries in a grid backed by a DataSet kept in
 * Session["SAVEDSTEPPEDQUERY"]. Page_Load requires a session id and fills the grid on first load.
 * Saving runs btnSave_Click, then CheckDublicateQueryName, then SaveSteppedQuery, and succeeds
 * only when the build call returns no valid error DataSet. Clearing replaces the session list with
 * an empty table and records an update through WriteToDatabase. Selecting a grid row copies that
 * row's query name into the name box.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Framework.Data;
using LWDataServiceUtil;
using LWDataServiceTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.Common;
using LWErrorHandler;
using LWSearchDataServiceTypes;
using LWAuthenticate;
using LWExceptionHandler;

public partial class SaveQuery : System.Web.UI.Page
{
    /// <summary>
    /// Set from Session["SessionID"] on every load, then passed to the build and write calls in the
    /// save and clear handlers.
    /// </summary>
    string mSessionId;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Keeps browsers and proxies from storing this page.
        Response.Cache.SetNoStore();
        if (HttpContext.Current.Session["SessionID"] == null)
        {
            Response.Redirect("../../SessionTimeOut.Html");
        }
        else
        {
            mSessionId = HttpContext.Current.Session["SessionID"].ToString();
        }
        // Runs only on the first request, so postbacks do not reset the validator message or
        // rebind the grid from session.
        if (!IsPostBack)
        {
            RFVQueryName.ErrorMessage = UtilityClass._mMsgErrorList["ENTER_QUERY_NAME"];
            PopulateFromLocal();
        }
    }

    private void PopulateFromLocal()
    {
        if (Session["SAVEDSTEPPEDQUERY"] != null)
        {
            DataSet loDs = (DataSet)Session["SAVEDSTEPPEDQUERY"];
            gridSavedSteppedQuery.DataSource = loDs;
            gridSavedSteppedQuery.Rebind();
        }
        else
        {
            // With nothing saved, the grid still gets an empty table with the same three columns,
            // and Save and Clear are hidden because there is nothing to act on.
            DataSet loDs = new DataSet();
            loDs.Tables.Add(new DataTable());
            loDs.Tables[0].Columns.Add(new DataColumn("Query Name", typeof(string)));
            loDs.Tables[0].Columns.Add(new DataColumn("Query Type", typeof(string)));
            loDs.Tables[0].Columns.Add(new DataColumn("Description", typeof(string)));

            gridSavedSteppedQuery.DataSource = loDs;
            gridSavedSteppedQuery.Rebind();

            btnSave.Style.Add("display", "none");
            btnClear.Style.Add("display", "none");
        }
    }

    protected void btnSave_Click(object sender, ImageClickEventArgs e)
    {
        // A public save needs an admin user. Non-admins get an alert and nothing is saved. A
        // private save has no such check.
        if (optForAll.Checked == true)
        {
            if (UtilityClass._mIsAdminUser)
            {
                CheckDublicateQueryName(true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, GetType(), "alert", "alert('" + HttpUtility.JavaScriptStringEncode(UtilityClass._mMsgErrorList["NOT_ADMIN_USER"]) + "')", true);
            }
        }
        else
        {
            CheckDublicateQueryName(false);
        }
    }

    private void CheckDublicateQueryName(bool lisforall)
    {
        // Only on success are the buttons shown again, the typed name stored in
        // Session["SAVE_QUERY_NAME"], and the client function LoadDetailPagefromSaveQuery run.
        if (SaveSteppedQuery(lisforall))
        {
            btnSave.Style.Add("display", "");
            btnClear.Style.Add("display", "");
            HttpContext.Current.Session["SAVE_QUERY_NAME"] = TxtQueryName.Text;
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "LoadDetailPagefromQuery", "LoadDetailPagefromSaveQuery()", true);
        }
    }


    private bool SaveSteppedQuery(bool lisforall)
    {
        // Scope starts as the private Ste value and becomes Ste_Public when lisforall is true.
        LWQueryUtility.QueryScope loScope = LWQueryUtility.QueryScope.Ste;

        if (lisforall == true)
        {
            loScope = LWQueryUtility.QueryScope.Ste_Public;
        }

        DataSet loBuildErr = UtilityClass.BuildAndWriteSteppedQuery(mSessionId, TxtQueryName.Text.Trim(), TxtDescription.Text, lisforall, UtilityClass._mCurrUser, loScope);
        // A valid DataSet coming back means the build reported problems, so false is returned even
        // if it has zero rows. Only a non-valid result counts as a save.
        if (UtilityClass.isValidDataSet(loBuildErr))
        {
            if (loBuildErr.Tables[0].Rows.Count > 0)
            {
                TxtQueryName.Focus();
                for (int i = 0; i < loBuildErr.Tables[0].Rows.Count; i++)
                {
                    // Each error row's message is taken from column index 2 and shown in an alert
                    // prefixed with "Problems".
                    ScriptManager.RegisterStartupScript(Page, GetType(), "alert", "alert('Problems' +'" + HttpUtility.JavaScriptStringEncode(Convert.ToString(loBuildErr.Tables[0].Rows[i][2])) + "')", true);
                }

            }
            return false;
        }
        else
        {
            return true;
        }
    }

    protected void btnClear_Click(object sender, ImageClickEventArgs e)
    {
        LWQueryUtility.QueryScope loScope = LWQueryUtility.QueryScope.Ste;

        if (optForAll.Checked == true)
        {
            loScope = LWQueryUtility.QueryScope.Ste_Public;
        }

        if (loScope != LWQueryUtility.QueryScope.None)
        {
            DataSet loDs = new DataSet();
            loDs.Tables.Add(new DataTable());
            loDs.Tables[0].Columns.Add(new DataColumn("Query Name", typeof(string)));
            loDs.Tables[0].Columns.Add(new DataColumn("Query Type", typeof(string)));
            loDs.Tables[0].Columns.Add(new DataColumn("Description", typeof(string)));

            // The empty table replaces the session list, so later loads and row selections see no
            // saved queries.
            Session["SAVEDSTEPPEDQUERY"] = loDs;
            gridSavedSteppedQuery.DataSource = loDs;
            gridSavedSteppedQuery.DataBind();

            String lsRecMissing = ConfigurationManager.AppSettings["RECORDS_MISSING"];

            // Write the deleted information to database
            DataSet loDel = new DataSet();
            // Records the clear as an Update_Save_Session action on the stepped-query dataset,
            // passing the RECORDS_MISSING app setting. loDel is filled through the ref parameter.
            UtilityClass.WriteToDatabase(mSessionId, "", "", (int)LWQueryUtility.DataSetType.SteppedQuery_DataSet, "", "", lsRecMissing, "", "", "", false, "", 0, UtilityClass._mCurrUser, "",
                                                (int)LWQueryUtility.DataAction.Update_Save_Session, loScope, "", null, false,false, ref loDel);
            // Save and Clear stay visible only when the write hands back a valid DataSet.
            // Otherwise both are hidden.
            if (UtilityClass.isValidDataSet(loDel))
            {
                btnSave.Style.Add("display", "");
                btnClear.Style.Add("display", "");
            }
            else
            {
                btnSave.Style.Add("display", "none");
                btnClear.Style.Add("display", "none");
            }
        }
    }

    protected void gridSavedSteppedQuery_RowSelectionChanged(object sender, SelectedRowEventArgs e)
    {
        DataSet ldsP = (DataSet)Session["SAVEDSTEPPEDQUERY"];
        // The first selected grid row's index is used as a row index into the session table, so
        // grid order must match the table's row order. Column 0 holds the query name.
        String loQueryName = ldsP.Tables[0].Rows[gridSavedSteppedQuery.Behaviors.Selection.SelectedRows[0].Index].ItemArray[0].ToString().Trim();
        // A blank name after trimming leaves the text box unchanged.
        if(loQueryName != null && loQueryName.Length > 0)
        {
            TxtQueryName.Text = loQueryName;
        }
    }


}
