/*
 * Handles the postbacks of the main explorer page. Button handlers rebind the result, history and
 * spec grids, run report generation through a press function and two report passes, and refresh
 * the sample grid after edits. Row-initialization handlers show or hide the per-sample icons
 * according to session switches, and leave sample numbers in hidden fields for the client. State
 * is shared through Session: SAMP_NO marks the current sample, SQL_KEY and CULTURE go to most data
 * and message calls, and flags such as IS_REPLICAT_SENTRY steer the report and menu paths.
 */
#region Directives

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LWDataManager;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using LWExceptionManager;
using LWI18N;
using ElroVel;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.LayoutControls;

using AjaxControlToolkit; 

#endregion

public partial class LWExpMain : LWBasePage
{
    #region Methods

    #region Command Button events

    /// <summary>
    /// Invokes when PostBackTriggerImage Botton Clicked.
    /// This is Used for Refreshing the Panels on Async Postback Call
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAsyncPostBackTrigger_Click(object sender, ImageClickEventArgs e)
    {
        // The audit text reads the third cell of the grid row whose index is Session["SAMP_NO"],
        // so that value must be a valid row index in the current binding. This runs before any
        // rebinding in this handler.
        SendAuditLog(true, "View Result(s)", "View the results of sample number '" + SampleGridView.Rows[Convert.ToInt32(Session["SAMP_NO"])].Cells[2].Text + "' on ExpMain screen");

        // Results are rebound for whatever report is currently selected in the dropdown.
        BindResultGrid(this.SelectReportDropDown.SelectedValue);

        // Generate Export Grid Popup
        GeneratePopupForExportGrid();

        // The status label is refreshed last, after the result grid and export popup are rebuilt.
        Procedures.ReadingSampleStatus(lblSampleStatus,
                                       Convert.ToInt32 (Session ["SAMP_NO"]));
    }

    /// <summary>
    /// Invokes when History Button Clicked.
    /// This is Used for Refreshing the History Data and Panels on Async Postback Call
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnHistory_Click(object sender, EventArgs e)
    {
        // HiddenField1 serves both as the mode selector and as the spec key. The literal "History"
        // binds the history grid keyed by HiddenField2, and any other value is passed to
        // BindSpecGrid. Only the history path rebuilds the export popup.
        if(HiddenField1.Value == "History")
        {
            // History Grid
            BindHistoryGrid(HiddenField2.Value);
            // Generate Export Grid Popup for History Grid
            GeneratePopupForExportGrid();
        }
        else
        {
            // Specification Grid
            BindSpecGrid(HiddenField1.Value);
        }
    }

    /// <summary>
    /// Invokes when Refresh Botton Clicked.
    /// This is used to navigate to StartScreen
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void RefreshButton_Click(object sender, EventArgs e)
    {
        // 'To Navigate Back to Start Screen Page
        WindowHandler.RegisterStartupScript(Page, "StartScreen");
    }

    /// <summary>
    /// Invokes when DoReport Botton Clicked.
    /// This is Used for Report Generation based on selected report
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void DoReport_Click(object sender, EventArgs e)
    {
        // When the session check fails the handler returns silently, with no report, no message
        // and no cache clearing.
        if (CheckSessionObjects() == false)
        {
            return;
        }

        // To call Press Function
        FunctionInfo functionInfo = FunctionInfo.Find(((LWPlatformE)Session["LW_PLATFORM"]), GlobalStuff.BUTTONPRESSED);
        // The return code of the press function decides whether reports run at all.
        ProcedureOutput procOutput = functionInfo.Call();

        // R_MESSAGE goes straight on to report generation. Any other code continues only under the
        // two R_INFO cases below.
        if (procOutput.RetVal != Procedures.R_MESSAGE)
        {
            // With R_INFO and the sentry flag set, ShowError decides the path. For example, if it
            // returns R_ERROR, the page goes back to the start screen and stops. R_INFO continues,
            // and any other code falls out of the switch and also continues to the reports.
            if (procOutput.RetVal == Procedures.R_INFO &&
                Convert.ToBoolean(Session["IS_REPLICAT_SENTRY"]) == true)
            {
                procOutput = ShowError(procOutput);
                switch (procOutput.RetVal)
                {
                    case Procedures.R_ERROR:

                        RefreshButton_Click(null, null);
                        return;

                    case Procedures.R_INFO:
                        break;
                }
            }
            // Added on 19/06/2015 after CR Discussion
            else if (procOutput.RetVal == Procedures.R_INFO &&
            Convert.ToBoolean(Session["POPUP_BUTTON_PRESSED"]) == true)
            {
                // Both popup flags are cleared so that a later press does not find them still set
                // and take this branch again.
                Session["POPUP_BUTTON_PRESSED"] = null;
                Session["YESNO"] = null;
            }
            else
            {
                // Every other return code ends the handler here, skipping both reports and the
                // cache clearing.
                return;
            }
        }

        // printSuccess ends up true if either pass succeeds. For example, if Report1 returns false
        // and Report2 returns true, no message box is shown.
        bool printSuccess = false;

        if (Report1(SelectReportDropDown.SelectedValue) == true)
        {
            printSuccess = true;
        }

        // Report2 is attempted only when the item groups are set up and the reports load. If
        // either step fails, the second pass is skipped without its own message.
        DataSet itemGroupSet = GetItemGroups(Session[GlobalStuff.SQL_KEY].ToString(), Session["CULTURE"].ToString());

        if (Reports.SetupItemGroup(itemGroupSet, Convert.ToInt32(Session["PRIMARY_ITEM"])))
        {
            if (Reports.LoadReports())
            {
                if (Report2(SelectReportDropDown.SelectedValue) == true)
                {
                    printSuccess = true;
                }
            }
        }

        if (printSuccess == false)
        {
            // The sentry flag is passed to the message box as 0 or 1 via LWConvert.ToInt32.
            LWMessageBox.ShowMessageBox("Report", MessageBoxType.Attention, MessageBoxIcon.Information, MessageBoxButtonType.Ok,
                                        MessageBoxResult.Ok, LWConvert.ToInt32(Convert.ToBoolean(Session["IS_REPLICAT_SENTRY"])), this.Page);
        }

        // Both caches are cleared on every path that reaches this point, whether or not printing
        // succeeded.
        SampleCommentsCacheClear();
        ResultsCacheClear();
    }

    /// <summary>
    /// Invokes when TempButton Clicked.
    /// This is used for Updating the Panels and Sample Grid - StyleSettings of Samples according to Sample Status.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnTemp_Click(object sender, EventArgs e)
    {
        //' Once again Call DoSarch() in order to Refresh the Main Grid to Reflect the Eddited Info.
        hdnSearchSourceButton.Value = "SearchButton";
        // The hidden field is set before DoSearch is called, so the search sees the search button
        // as its source.
        DoSearch(sender);

        //' Update the style of the Cell in main window
        string strType = Enum.GetName(typeof(LWImportExportE), LWImportExportE.NEW);
        // Despite its name, sampNo holds the status returned by GetSampleStatus, and it is only
        // passed on to UpdateSampleStatusNode.
        int sampNo = Procedures.GetSampleStatus(Convert.ToInt32(Session["SAMP_NO"]));

        /* ========================================================== CR SENTRY MANAGEMENT =================================================== */

        DataTable dt = LDALSampleManager.GetSampleLocation(Session[GlobalStuff.SQL_KEY].ToString(),Session["CULTURE"].ToString(), Convert.ToInt32(Session["SAMP_NO"])).Tables[0];
        // Only the first row of the location table is read, so the sample must have at least one
        // location row.
        string strLoc = dt.Rows[0]["LOCATION_SHORT_NAME"].ToString();
        // strType is the enum name of LWImportExportE.NEW. The string returned by GetReportInfo
        // becomes the style of the imgSpecInfo control for the current sample.
        SampleGridView.FindControl("imgSpecInfo", Convert.ToInt32(Session["SAMP_NO"])).
                 Style.Value = Report.GetReportInfo(strLoc, "Sample", strType, 0, Session[GlobalStuff.SQL_KEY].ToString(), Session["CULTURE"].ToString());

        // The back colour, tree node and status label are then brought in line with the sample's
        // new state.
        Procedures.SetSampleStatusBackColor(SampleGridView, Convert.ToInt32(Session["SAMP_NO"]), strLoc, Session[GlobalStuff.SQL_KEY].ToString(), Session["CULTURE"].ToString());

        Procedures.UpdateSampleStatusNode(sampNo, MasterTreeView, Session[GlobalStuff.SQL_KEY].ToString(), Session["CULTURE"].ToString());

        Procedures.ReadingSampleStatus(lblSampleStatus, Convert.ToInt32(Session["SAMP_NO"]));

        // Here the audit entry is written after the refresh, unlike the async trigger handler,
        // which logs first.
        SendAuditLog(true, "View Result(s)", "View the results of sample number '" + SampleGridView.Rows[Convert.ToInt32(Session["SAMP_NO"])].Cells[2].Text + "' on ExpMain screen");
    }
    #endregion

    #region Other Events

    /// <summary>
    /// This is to Bind Different Grids.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void SampleGridView_InitializeRow(object sender, RowEventArgs e)
    {
        // Column 4 of the underlying data row holds the sample number, so the bound table's column
        // order must keep it at that position.
        DataRowView rowView = e.Row.DataItem as DataRowView;
        int sampNo = Convert.ToInt32(rowView.Row.ItemArray[4].ToString());
        
        // Each switch reads one session setting. 1 shows the icon, 2 hides it, and any other value
        // leaves the control as the markup defines it.
        switch (Convert.ToInt32(Session["CREADIT"]))
        {
            case 1:
                // The comment tooltip is set only when the sample has a comment; otherwise the
                // icon stays visible without text.
                if (HasComment(sampNo) == true)
                {
                    e.Row.CellElements[0].FindControl("imgComment", 0).ToolTip = GetComment(sampNo);
                }
                break;

            case 2:
                e.Row.CellElements[0].FindControl("imgComment", 0).Style.Value = @"visibility: hidden";
                break;
        }

        switch (Convert.ToInt32(Session["SPEC_INFO"]))
        {
            case 1:
                // This guard applies only to the spec lookup. The other branches call ToString on
                // CULTURE without checking it.
                if (Session[GlobalStuff.SQL_KEY] != null && Session["CULTURE"] != null)
                {
                    if (Procedures.HasSpecInfo(LDALSampleManager.GetLocShortName(Session[GlobalStuff.SQL_KEY].ToString(), Session["CULTURE"].ToString(), sampNo),
                        Convert.ToInt32(e.Row.DataKey), Session[GlobalStuff.SQL_KEY].ToString(), Session["CULTURE"].ToString()) == true)
                    {
                        e.Row.CellElements[1].FindControl("imgSpecInfo", 1).ToolTip = WindowHandler.GetMessage("TOOL_TIP_SPEC_INFO", Session["CULTURE"].ToString());
                    }
                }
                break;

            case 2:
                e.Row.CellElements[1].FindControl("imgSpecInfo", 1).Style.Value = "visibility: hidden";
                break;
        }

        switch (Convert.ToInt32(Session["ATTACHMENT"]))
        {
            case 1:
                // The attachment check uses the row's DataKey, whereas the comment and spec name
                // lookup above use sampNo from column 4.
                if (HasObject(Convert.ToInt32(e.Row.DataKey)))
                {
                    e.Row.CellElements[2].FindControl("imgObjects", 2).Style.Value = "cursor : pointer";
                    e.Row.CellElements[2].FindControl("imgObjects", 2).ToolTip = WindowHandler.GetMessage("MSG_NO_OBJECT", Session["CULTURE"].ToString());
                }
                break;

            case 2:
                e.Row.CellElements[2].FindControl("imgObjects", 2).Style.Value = "visibility: hidden;";
                break;
        }

        switch (Convert.ToInt32(Session["REPORTS"]))
        {
            case 1:
                // In mode 1 the report and history icons are made clickable for every row, without
                // any per-sample check.
                e.Row.CellElements[3].FindControl("imgReports", 3).ToolTip = WindowHandler.GetMessage("MSG_REPORT_TOOL_TIP", Session["CULTURE"].ToString());
                e.Row.CellElements[3].FindControl("imgReports", 3).Style.Value = "cursor: pointer";
                break;

            case 2:
                e.Row.CellElements[3].FindControl("imgReports", 3).Style.Value = "visibility: hidden;";
                break;
        }

        switch (Convert.ToInt32(Session["HISTORY"]))
        {
            case 1:
                e.Row.CellElements[4].FindControl("imgHistory", 4).ToolTip = WindowHandler.GetMessage("TOOL_TIP_HISTORY", Session["CULTURE"].ToString());
                e.Row.CellElements[4].FindControl("imgHistory", 4).Style.Value = "cursor : pointer;";
                break;

            case 2:
                e.Row.CellElements[4].FindControl("imgHistory", 4).Style.Value = "visibility: hidden;";
                break;
        }

        // During CR Discussion on 24-06-2015, It is agreed not to display checkbox if there are no items in a group
        if (e.Row.ParentRow == null) // Check if this row is parent row
        {
            // These checks match on the style text set in the cases above, so the hiding style
            // must keep the exact text "visibility: hidden". Only top-level rows whose comment, spec
            // info and attachment images are all hidden lose their selection text.
            if (e.Row.CellElements[0].FindControl("imgComment", 0).Style.Value.Contains(@"visibility: hidden"))
            {
                if (e.Row.CellElements[1].FindControl("imgSpecInfo", 1).Style.Value.Contains("visibility: hidden"))
                {
                    if (e.Row.CellElements[2].FindControl("imgObjects", 2).Style.Value.Contains("visibility: hidden"))
                    {
                        e.Row.Cells.FromKey("isSelected").Text = string.Empty;
                    }
                }
            }
        }

        // The hidden field is overwritten for each row, so after binding it holds the sample
        // number of the last row initialized.
        declareGridColumns(sampNo.ToString());   

    }

    /// <summary>
    /// Only stores the given value in the hidden field; with no argument the field becomes empty.
    /// </summary>
    private void declareGridColumns(string Value = "")
    {
        HiddenSampNo_From_Grid.Value = Value;
    }

    // During Grid Binding
    protected void ResultGridView_InitializeRow(object sender, RowEventArgs e)
    {
        DataRowView rowView = e.Row.DataItem as DataRowView;

        // Column 8 of this grid's data holds the sample number. sampNoGlobal is overwritten per
        // row and keeps the last row's value.
        Decimal sampNo = Convert.ToDecimal(rowView.Row.ItemArray[8].ToString());

        sampNoGlobal.Value = sampNo.ToString();

        // Only child rows whose second cell equals SHOW are considered; the ParentRow check runs
        // first, so top-level rows are skipped. The hidden field keeps the analyte code of the
        // last matching row.
        if (e.Row.ParentRow != null && e.Row.CellElements[1].Value.Equals(SHOW))
        {
            /* Below line of code is used to give sample number in panel result grid and datakey value must be anl code and analyte */
            HiddenAnlCode_From_Grid.Value = e.Row.CellElements[2].Value.ToString();
        }
    }

    #endregion

    #region Util functions

    private void GeneratePopupForExportGrid()
    {
        MenuAction menuAction;
        FunctionInfo functionInfo, functionInfo1;

        // The menu is built only for users who are not admins; for admin users nothing is added to
        // MenuActioncollection.
        if (Procedures.VerifyAdminUser(Convert.ToInt32(Session[GlobalStuff.PREFILE_USER]), Convert.ToInt32(Session["USER_GRP"]),
                Session[GlobalStuff.SQL_KEY].ToString(), Session["CULTURE"].ToString()) != true)
        {
            // This first ARG_NEW lookup passes no SQL key, while the later lookups do.
            functionInfo = FunctionInfo.Find(Session["CULTURE"].ToString(), "ARG_NEW");
            menuAction = new MenuAction(WindowHandler.GetMessage("MSG_GEN_REPORT", Session["CULTURE"].ToString()), "EMAIL", Session[GlobalStuff.SQL_KEY].ToString());
            menuAction.AddInfo(functionInfo);

            functionInfo = FunctionInfo.Find(Session["CULTURE"].ToString(), "ARG_EMAIL", Session[GlobalStuff.SQL_KEY].ToString());

            if (Procedures.CheckPageSecurity("MI_EMAIL", Session["CULTURE"].ToString()))
            {
                // When the page security check passes, the email entry gets Arguments 0 and the
                // MI_EMAIL security key. Otherwise it gets Arguments 1 and no security key.
                functionInfo.Arguments = 00;
                functionInfo.Security = "MI_EMAIL";

            }
            else
            {
                functionInfo.Arguments = 01;
            }

            menuAction.AddInfo(functionInfo);

            // For sentry sessions, or security levels other than S_BASIC and S_USER, fresh ARG_NEW
            // and ARG_EMAIL lookups are appended to the same menuAction. That action therefore
            // receives two more AddInfo calls, and the new email entry does not get the Arguments
            // and Security values set above.
            if ( Convert.ToBoolean(Session["IS_REPLICAT_SENTRY"]) == true
                || (!Convert.ToString(Session["SECURITY"]).Equals(S_BASIC) && !Convert.ToString(Session["SECURITY"]).Equals(S_USER)))
            {
                // In this branch, Clear removes any actions already in the collection, so this
                // action ends up as its only member. In the other case it is appended to whatever
                // is already there.
                MenuActioncollection.Clear();

                functionInfo1 = FunctionInfo.Find(Session["CULTURE"].ToString(), "ARG_NEW", Session[GlobalStuff.SQL_KEY].ToString());
                menuAction.AddInfo(functionInfo1);

                functionInfo1 = FunctionInfo.Find(Session["CULTURE"].ToString(), "ARG_EMAIL", Session[GlobalStuff.SQL_KEY].ToString());
                menuAction.AddInfo(functionInfo1);
            }

            MenuActioncollection.Add(menuAction);
        }
    }

    #endregion

    /// <summary>
    /// This is used to fill reports Dropdown list
    /// </summary>
    private void FillReport()
    {
        // Existing items are cleared first so that repeated calls do not duplicate entries.
        SelectReportDropDown.Items.Clear();

        DataSet repSet = GetReportInfo(Session[GlobalStuff.SQL_KEY].ToString(), Session["CULTURE"].ToString());

        // The whole report set is kept in session alongside the dropdown.
        Session["REPORT_SET"] = repSet;

        // Items show the NAME column and carry LDALKey2 as their value.
        SelectReportDropDown.DataSource = repSet.Tables[0];
        SelectReportDropDown.DataTextField = GlobalStuff.NAME;
        SelectReportDropDown.DataValueField = GlobalStuff.LDALKey2;
        SelectReportDropDown.DataBind();

        // Four special report codes get localized text in place of their database name. Each
        // lookup is skipped when its code is not in the list.
        ListItem miscRptItem = (from items in SelectReportDropDown.Items.OfType<ListItem>()
                                where items.Value == GlobalStuff.MISC_REPORT
                                select items).FirstOrDefault();

        if (miscRptItem != null)
        {
            miscRptItem.Text = WindowHandler.GetMessage(GlobalStuff.STR_MISC, Session["CULTURE"].ToString());
        }

        ListItem all1RptItem = (from items in SelectReportDropDown.Items.OfType<ListItem>()
                                where items.Value == GlobalStuff.ALL1_REPORT
                                select items).FirstOrDefault();

        if (all1RptItem != null)
        {
            all1RptItem.Text = WindowHandler.GetMessage(GlobalStuff.STR_ALL1, Session["CULTURE"].ToString());
        }

        ListItem all2RptItem = (from items in SelectReportDropDown.Items.OfType<ListItem>()
                                where items.Value == GlobalStuff.ALL2_REPORT
                                select items).FirstOrDefault();

        if (all2RptItem != null)
        {
            all2RptItem.Text = WindowHandler.GetMessage(GlobalStuff.STR_ALL2, Session["CULTURE"].ToString());
        }

        ListItem c3optRptItem = (from items in SelectReportDropDown.Items.OfType<ListItem>()
                                 where items.Value == GlobalStuff.C3OPT_REPORT
                                 select items).FirstOrDefault();

        if (c3optRptItem != null)
        {
            c3optRptItem.Text = WindowHandler.GetMessage(GlobalStuff.STR_C3OPT, Session["CULTURE"].ToString());
        }

        // Requires Session["REPORT_CODE"] to be set, since ToString is called on it. The previous
        // selection is restored only if that code is still in the list; otherwise the first bound
        // item stays selected.
        if ((from ListItem items in SelectReportDropDown.Items where items.Value == Session["REPORT_CODE"].ToString() select items).FirstOrDefault() != null)
        {
            SelectReportDropDown.SelectedValue = Session["REPORT_CODE"].ToString();
        }
    }

    #endregion
}
