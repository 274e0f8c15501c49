/*
 * Shows and saves the display options of the experiment held in session state, for the user held
 * in session state. On the first request, Page_Load checks that both session ids are present. If
 * one is missing, it emits an alert-and-redirect script; otherwise PopulateValues fills the
 * controls from fnGetExpOptions. Both click handlers save the controls through UpdateExpOptions
 * and call ClearCache. They then read the options back through GetExpOptions and record an event
 * only when the returned day count reaches a configured threshold. Finally they refresh the left
 * frame by script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using ExplorerBusiness;
using LWLoggerBase;
using Logger;

public partial class LWExpOptions : System.Web.UI.Page
{
    /// <summary>
    /// Shared by Page_Load, PopulateValues and both click handlers for reading and writing the
    /// options.
    /// </summary>
    ExplorerBusiness.Blogin objLogin = new ExplorerBusiness.Blogin();
    /// <summary>
    /// PAGE LOAD
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Page_Load runs before the click handlers, so values are filled only on the first
        // request. On a postback, filling them again would overwrite the user's edits before the
        // handler reads them.
        if (!Page.IsPostBack)
        {
            MessageBoxs.Message = "";
            SessionMessageBoxs.Message = "";
            // A missing or empty user id sets the header label and queues an alert that sends the
            // browser to the login page. The return skips the experiment check and PopulateValues.
            if (Session["LWUSERID"] == null || Session["LWUSERID"].ToString() == "")
            {
                Label Label1 = (Label)(HeaderControl.FindControl("Variable_Label1"));
                Label1.Text = "Login";
                Page.RegisterStartupScript("Message", "<script language='javascript'>alert('Session has expired');window.location ='../login.aspx';</script>");
                return;
            }
            // With no open experiment, the browser is sent to analysisnavigator.aspx instead of
            // showing the options.
            if (Session["LWEXPID"] == null || Session["LWEXPID"].ToString() == "")
            {
                Label Label1 = (Label)(HeaderControl.FindControl("Variable_Label1"));
                Label1.Text = "Analysis Navigator";
                Page.RegisterStartupScript("Message22", "<script language='javascript'>alert('Open the experiment to view options');window.location ='analysisnavigator.aspx';</script>");
                return;
            }
            else
            {
                PopulateValues();
            }

        }
    }
	/// <summary>
	/// To update the db with the options selected.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
    #region Button Events
    protected void OKButton_Click(object sender, EventArgs e)
    {
        // These session values are read before the try block, so errors from them are not logged
        // by the catch below.
        string UserId = Session["LWUSERID"].ToString();
        string ExpId = Session["LWEXPID"].ToString();
        // A non-empty LocCodeWithTemplate replaces the user id with the four characters starting
        // at index 6. For example, "ABCDEF1234XY" gives "1234". PopulateValues applies the same
        // rule, so options are read and written under the same id.
        if (Session["LocCodeWithTemplate"] != null && Session["LocCodeWithTemplate"].ToString() != "")
            UserId = Session["LocCodeWithTemplate"].ToString().Substring(6, 4);
        try
        {
            #region  Add Logging

            clsLogWrite Objeventlog = new clsLogWrite();

            EventDetails objEvent = new EventDetails();
            objEvent.EducationURL = Session["EducationURL"].ToString();
            objEvent.SMTPPortNo = CultureInfo.ConfigConstants.Port_No;
            objEvent.UserID = UserId;
            objEvent.ExpID = ExpId;
            objEvent.ExpName = Session["EXPNAME"].ToString();


            #endregion



            // Saves the trimmed day-count text as a string, together with the check box and both
            // radio button states.
            objLogin.UpdateExpOptions(UserId, ExpId, NoOfDaysTextBox.Text.Trim(), NonRepAnalysisCheckBox.Checked, DateOnlyRadioButton.Checked, DateNTimeRadioButton.Checked);
            // The cache is cleared after the update and before the options are read back.
            objLogin.ClearCache();
            Int16 IntShowstatus;
            Boolean boolnonreporting;
            Boolean boolDate;
            Boolean boolDateTime;
            Boolean boolFilterEnbl;
            Int32 intNoOfdays;

            // The read-back uses the raw LWUSERID, not the possibly replaced UserId. Of the
            // outputs, only intNoOfdays is used.
            Objeventlog.GetExpOptions(Session["LWUSERID"].ToString(), Session["LWEXPID"].ToString(), out IntShowstatus, out boolnonreporting, out  boolDate, out  boolDateTime, out  boolFilterEnbl, out  intNoOfdays);
            // Worked example with a threshold of 30: a stored count of 30 or more records the
            // event, while 29 records nothing. A non-numeric setting makes Int32.Parse throw, and
            // the catch then logs the error.
            int n = Int32.Parse(CultureInfo.ConfigConstants.NoOfdays);

            if (intNoOfdays >= n)
            {
                objEvent.Eventname = CultureInfo.EventConfigConstants.OptionCh;
                objEvent.DateTime = DateTime.Now.ToString();
                Deployment deployclass = new Deployment();
                // The client IP for the event comes from the request address combined with the
                // session location name.
                objEvent.ClientIP = deployclass.GetClietIP(Request.UserHostAddress, Session["LOCATIONNAME"].ToString());
                Objeventlog.AddEventInfo(objEvent);
            }

            // The message is set and the script refreshes the left frame, then moves the top
            // window to analysisnavigator.aspx.
            MessageBoxs.Message = "Options Updated Successfully";
            Page.RegisterStartupScript("RefreshLeft1", "<script language='javascript'>parent.leftframe.refreshBasedOnLoc();top.location='analysisnavigator.aspx';</script>");
        }
        catch (Exception ex)
        {
            // Any exception in the try block is written to the error log. The success message and
            // script are then not set, and nothing else is shown to the user.
            Logger.Logger ERRLOGObj = new Logger.Logger();
            ERRLOGObj.LogMessage(ex.Message, ex.StackTrace, ex.Source);

        }
    }
    /// <summary>
    /// Image-button variant with the same save and logging steps. It also updates the header's
    /// notification count and refreshes only the left frame, leaving the top window where it is.
    /// </summary>
    protected void OKButton1_Click(object sender, ImageClickEventArgs e)
    {
        string UserId = Session["LWUSERID"].ToString();
        string ExpId = Session["LWEXPID"].ToString();
        if (Session["LocCodeWithTemplate"] != null && Session["LocCodeWithTemplate"].ToString() != "")
            UserId = Session["LocCodeWithTemplate"].ToString().Substring(6, 4);
        try
        {
            #region  Addon Logging code
            clsLogWrite Objeventlog = new clsLogWrite();

            EventDetails objEvent = new EventDetails();
            objEvent.EducationURL = Session["EducationURL"].ToString();
            objEvent.SMTPPortNo = CultureInfo.ConfigConstants.Port_No;
            objEvent.UserID = UserId;
            objEvent.ExpID = ExpId;
            objEvent.ExpName = Session["EXPNAME"].ToString();

            #endregion


            objLogin.UpdateExpOptions(UserId, ExpId, NoOfDaysTextBox.Text.Trim(), NonRepAnalysisCheckBox.Checked, DateOnlyRadioButton.Checked, DateNTimeRadioButton.Checked);
            objLogin.ClearCache();
            Int16 IntShowstatus;
            Boolean boolnonreporting;
            Boolean boolDate;
            Boolean boolDateTime;
            Boolean boolFilterEnbl;
            Int32 intNoOfdays;

            Objeventlog.GetExpOptions(Session["LWUSERID"].ToString(), Session["LWEXPID"].ToString(), out IntShowstatus, out boolnonreporting, out  boolDate, out  boolDateTime, out  boolFilterEnbl, out  intNoOfdays);
            int n = Int32.Parse(CultureInfo.ConfigConstants.NoOfdays);

            if (intNoOfdays >= n)
            {
                objEvent.Eventname = CultureInfo.EventConfigConstants.OptionCh;
                objEvent.DateTime = DateTime.Now.ToString();
                Deployment deployclass = new Deployment();
                objEvent.ClientIP = deployclass.GetClietIP(Request.UserHostAddress, Session["LOCATIONNAME"].ToString());
                Objeventlog.AddEventInfo(objEvent);
            }

            MessageBoxs.Message = "Options Updated Successfully";
            this.HeaderControl.UpdateNotificationCount();
            Page.RegisterStartupScript("RefreshLeft1", "<script language='javascript'>parent.leftframe.refreshBasedOnLoc();</script>");
        }
        catch (Exception ex)
        {
            Logger.Logger ERRLOGObj = new Logger.Logger();
            ERRLOGObj.LogMessage(ex.Message, ex.StackTrace, ex.Source);

        }
    }
    #endregion
    #region User defined Function
	/// <summary>
	/// To populate the values based on the db settings
	/// </summary>
    public void PopulateValues()
    {
        string UserId = Session["LWUSERID"].ToString();
        string ExpId = Session["LWEXPID"].ToString();
		if(Session["LocCodeWithTemplate"] != null && Session["LocCodeWithTemplate"].ToString() != "")
			UserId = Session["LocCodeWithTemplate"].ToString().Substring(6,4);
        try
        {
            DataTable dt;
            // The user id passed here follows the same LocCodeWithTemplate rule as the save
            // handlers.
            dt = objLogin.fnGetExpOptions(UserId, ExpId);
            // An empty table leaves every control at its markup default.
            if (dt.Rows.Count > 0)
            {
                NoOfDaysTextBox.Text = dt.Rows[0]["CNT"].ToString();
                // Convert.ToBoolean on a string accepts only "True" or "False", in any case. Any
                // other value throws, and the empty catch then leaves the remaining controls
                // unset.
                NonRepAnalysisCheckBox.Checked = Convert.ToBoolean(dt.Rows[0]["AD_FLAG"].ToString());

                // Both radio buttons are set explicitly, so exactly one is checked after loading.
                // A true AD_TIME selects date-and-time; anything else selects date-only.
                if (Convert.ToBoolean(dt.Rows[0]["AD_TIME"].ToString()))
                {
                    DateNTimeRadioButton.Checked = true;
                    DateOnlyRadioButton.Checked = false;
                }
                else
                {
                    DateOnlyRadioButton.Checked = true;
                    DateNTimeRadioButton.Checked = false;
                }
            }
        }
        catch (Exception ex)
        {
        }
    }
    #endregion
}
