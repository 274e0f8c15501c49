/*
 * A user control that shows read-only details of one sample during results entry. The host calls
 * DisplayWindow, which reads the connection and user details from the session authentication
 * object. It then finds the sample in the session SIMC object by the session sample number, fills
 * the labels, and builds a two-column user-field table that it stores in session. Page_Load sets
 * language-specific button images on the first request and rebinds the grid from that session
 * table on every request, so the grid keeps its rows across postbacks. The buttons show the nested
 * comments control, open popups through startup scripts, or raise ButtonClicked(false) to the
 * host.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Microsoft.Practices.EnterpriseLibrary.Data;

using LWSIMCServer;
using LWPlatform;
using LWBusinessLayer;
using Localize = LWPlatform.Localize;

public partial class ResultsEntry_SampleInfo : System.Web.UI.UserControl
{
    /// <summary>
    /// Control fields that ASP.NET assigns from the controls in the markup whose IDs match these
    /// names; label text set here survives postbacks through view state.
    /// </summary>
    protected System.Web.UI.WebControls.Label lblTitle;
    protected System.Web.UI.WebControls.Label LblSampleId;
    protected System.Web.UI.WebControls.Label SampleIDLabel;
    protected System.Web.UI.WebControls.Label LboLocDesc;
    protected System.Web.UI.WebControls.Label LocationDescriptionLabel;
    protected System.Web.UI.WebControls.Label LblLocCode;
    protected System.Web.UI.WebControls.Label LocationCodeLabel;
    protected System.Web.UI.WebControls.Label LblCurrStatus;
    protected System.Web.UI.WebControls.Label StatusLabel;
    protected System.Web.UI.WebControls.Label LblCollected;
    protected System.Web.UI.WebControls.Label CollectedLabel;
    protected System.Web.UI.WebControls.Label LblValidated;
    protected System.Web.UI.WebControls.Label ValidatedLabel;
    protected System.Web.UI.WebControls.Label LblBy;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label ValidatedByLabel;
    protected System.Web.UI.WebControls.Label LblSampCollector;
    protected System.Web.UI.WebControls.Label SampleCollectorLabel;
    protected System.Web.UI.WebControls.Label LblSubmitted;
    protected System.Web.UI.WebControls.Label SubmittedLabel;
    protected System.Web.UI.WebControls.Label LblPONo;
    protected System.Web.UI.WebControls.Label PONoLabel;
    protected System.Web.UI.WebControls.Label LblLoginBy;
    protected System.Web.UI.WebControls.Label LoggedInByLabel;
    protected System.Web.UI.WebControls.Label LblPACode;
    protected System.Web.UI.WebControls.Label ProjectAccountCodeLabel;
    protected System.Web.UI.WebControls.Label LblLogFile;
    protected System.Web.UI.WebControls.Label LoginRecordFile1Label;
    protected System.Web.UI.WebControls.Label LblDueDate;
    protected System.Web.UI.WebControls.Label OverallDueDateLabel;
    protected System.Web.UI.WebControls.Label LblSpecCheck;
    protected System.Web.UI.WebControls.Label SpecificationCheckingLabel;
    /// <summary>
    /// Grid bound to the session table "UsrfldDataTable", which has the columns FieldName and
    /// Value; DisplayWindow localizes its header captions from each column key.
    /// </summary>
    protected Infragistics.Web.UI.GridControls.WebDataGrid UserFieldsView;
    protected System.Web.UI.WebControls.ImageButton btnComments;
    protected System.Web.UI.WebControls.ImageButton btnSpecialinfo;
    protected System.Web.UI.WebControls.ImageButton btnObjects;
    protected System.Web.UI.WebControls.Button btnCustSpecs;
    protected System.Web.UI.WebControls.ImageButton btnCancel;
    /// <summary>
    /// Nested comments control; btnComments_Click hands control to its own DisplayWindow.
    /// </summary>
    protected global::ASP.resultsentry_samplecomments_ascx SampleComments;
    protected System.Web.UI.UpdatePanel UpdatePanel1;

    #region Data Members
    /// <summary>
    /// Only DisplayWindow fills these members, and a new control instance is created for each
    /// request, so they hold defaults on any request where DisplayWindow has not run.
    /// </summary>
    string strSampleNo;
    string ComponentName;
    string DBName;
    string DBType;
    string strUserInitial;
    string strPassword;
    int intUserNo;
    /// <summary>
    /// Taken from Session["SIMCOBJ"]; the current sample is looked up in its SampGroup.Samps
    /// collection.
    /// </summary>
    LWSIMCServer.SIMC theSIMC;
    /// <summary>
    /// Created by the authentication object; it is passed to every DataFieldLookup call that builds
    /// a field caption.
    /// </summary>
    Database theConnection;
    LWSIMCServer.Sample theCurrentSample;
    LWSIMCServer.UserInfo theUserInfo;
    #endregion

    #region Event Handler

    /// <summary>
    /// Adds a delegate to our event
    /// </summary>
    public event SampleInfoClicked ButtonClicked;

    #endregion

    /// <summary>
    /// Sets the static captions by numeric text id for the language in Session["SelLanguageId"],
    /// passing an English text with each id; a missing session value converts to language 0. If any
    /// lookup throws, the error is logged and the labels that follow keep their earlier text.
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            Localize localizer = new Localize();
            int intLanguageId = Convert.ToInt32(Session["SelLanguageId"]);
            LblSampleId.Text = localizer.GetLocalText(intLanguageId, 11874, "Sample ID");
            LblCurrStatus.Text = localizer.GetLocalText(intLanguageId, 11945, "Current Status");
            LblCollected.Text = localizer.GetLocalText(intLanguageId, 12299, "Collected");
            LblValidated.Text = localizer.GetLocalText(intLanguageId, 12283, "Validated");
            LblBy.Text = localizer.GetLocalText(intLanguageId, 12300, "By");
            LblSubmitted.Text = localizer.GetLocalText(intLanguageId, 12301, "Submitted");
            LblLoginBy.Text = localizer.GetLocalText(intLanguageId, 12302, "Logged in by");
            LblDueDate.Text = localizer.GetLocalText(intLanguageId, 12303, "Overall Due Date");
            LblSpecCheck.Text = localizer.GetLocalText(intLanguageId, 12304, "Specification Checking");
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Administrator.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }

    }

    /// <summary>
    /// The image buttons take their URLs and hover scripts only on the first request, and view
    /// state carries these to later postbacks. The grid is rebound on every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // Images live in a folder per upper-cased language code, so "en" gives
                // "../images/EN/SmpCommReg.gif"; mouseover swaps in the matching *Hov image and
                // mouseout restores the *Reg image.
                btnComments.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpCommReg.gif";

                btnComments.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpCommHov.gif';");

                btnComments.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpCommReg.gif';");

                btnSpecialinfo.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpSpecInfoReg.gif";

                btnSpecialinfo.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpSpecInfoHov.gif';");

                btnSpecialinfo.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpSpecInfoReg.gif';");

                btnObjects.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpObjReg.gif";

                btnObjects.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpObjHov.gif';");

                btnObjects.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpObjReg.gif';");


                btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";

                btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");

                btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
            }
            // Rebinding here keeps the user fields visible on postbacks that do not call
            // DisplayWindow; nothing is bound if the table is absent or has no rows.
            if ((Session["UsrfldDataTable"] != null) && ((Session["UsrfldDataTable"] as System.Data.DataTable).Rows.Count > 0))
            {
                UserFieldsView.DataSource = Session["UsrfldDataTable"] as System.Data.DataTable;
                UserFieldsView.DataBind();
            }
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Administrator.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    
    /// <summary>
    /// Must be called by the host after Session holds "authenticateObject", "SampNo", "CompName"
    /// and "SIMCOBJ". If any of these is missing, the call throws, the error is logged, and the
    /// labels not yet set keep their old text.
    /// </summary>
    public void DisplayWindow()
    {
        try
        {
            LWPlatform.WebAuthentication locAuthenticate;
            locAuthenticate = (WebAuthentication)Session["authenticateObject"];
            this.theConnection = locAuthenticate.CreateDatabase();
            this.DBName = locAuthenticate.DatabaseName.ToString();
            this.DBType = locAuthenticate.DatabaseType.ToString();
            this.strUserInitial = locAuthenticate.UserInitials.ToString();
            this.strPassword = locAuthenticate.Password.ToString();
            this.intUserNo = locAuthenticate.UserID;
            theUserInfo = new LWSIMCServer.UserInfo(this.strUserInitial, this.strPassword, this.DBName, this.DBType, this.intUserNo);
            this.strSampleNo = Session["SampNo"].ToString();
            this.ComponentName = Session["CompName"].ToString();

            this.theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];
            // Looks up the sample by the sample number from the session; every label below reads
            // from this object.
            this.theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);

            // For sample "1234", this gives "Sample Information (1234)" when the text resolves to
            // its English form.
            lblTitle.Text = UICommonFunctions.GetI18NString(11944, "Sample Information") + " (" + this.strSampleNo + ")";
            // These six captions go through DataFieldLookup with the database connection, which is
            // why they are set here and not in LoadI18NStrings.
            LblLocCode.Text = LWBusinessLayer.DataFieldLookup.GetLookUpString(LWBusinessLayer.I18N.GetLocalText(11589, "Location Code"), LWBusinessLayer.DataFieldLookup.LookUpFieldType.LocationCode, theConnection);
            LboLocDesc.Text = LWBusinessLayer.DataFieldLookup.GetLookUpString(LWBusinessLayer.I18N.GetLocalText(11825, "Location Description (DSCR)"), LWBusinessLayer.DataFieldLookup.LookUpFieldType.LocationDescription, theConnection);
            LblLogFile.Text = LWBusinessLayer.DataFieldLookup.GetLookUpString(LWBusinessLayer.I18N.GetLocalText(11856, "Login Batch"), LWBusinessLayer.DataFieldLookup.LookUpFieldType.LoginBatch, theConnection);
            LblPONo.Text = LWBusinessLayer.DataFieldLookup.GetLookUpString(LWBusinessLayer.I18N.GetLocalText(11853, "Purchase Number"), LWBusinessLayer.DataFieldLookup.LookUpFieldType.PONO, theConnection);
            LblPACode.Text = LWBusinessLayer.DataFieldLookup.GetLookUpString(LWBusinessLayer.I18N.GetLocalText(11792, "Project account code (PROJ)"), LWBusinessLayer.DataFieldLookup.LookUpFieldType.ProjectAccountCode, theConnection);
            LblSampCollector.Text = LWBusinessLayer.DataFieldLookup.GetLookUpString(LWBusinessLayer.I18N.GetLocalText(11843, "Sample Collection"), LWBusinessLayer.DataFieldLookup.LookUpFieldType.SampleCollector, theConnection);

            SampleIDLabel.Text = strSampleNo;
            LocationCodeLabel.Text = this.theCurrentSample.LocCode;
            LocationDescriptionLabel.Text = this.theCurrentSample.LocDescr;


            // Maps the one-letter status code to display text. Because of ToUpper, "v" and "V"
            // both give "Validated", and any other code leaves the label blank. These texts are
            // not localized.
            switch (this.theCurrentSample.SStatus.ToUpper())
            {
                case "I":
                    this.StatusLabel.Text = "Pending";
                    break;
                case "C":
                    this.StatusLabel.Text = "Analysis Complete";
                    break;
                case  "V":
                    this.StatusLabel.Text = "Validated";
                    break;
                case "R":
                    this.StatusLabel.Text = "Reported";
                    break;
                case "B":
                    this.StatusLabel.Text = "Inactive";
                    break;
                default:
                    this.StatusLabel.Text = "";
                    break;            
            }

            // Dates and the validating user are shown through their default ToString form.
            CollectedLabel.Text = this.theCurrentSample.ColDate.ToString();
            ValidatedLabel.Text = this.theCurrentSample.ValDate.ToString();
            ValidatedByLabel.Text = this.theCurrentSample.ValUser.ToString();
            SampleCollectorLabel.Text = this.theCurrentSample.SampCol;
            SubmittedLabel.Text = this.theCurrentSample.SubDate.ToString();
            PONoLabel.Text = this.theCurrentSample.PONumber;
            LoggedInByLabel.Text = this.theCurrentSample.LogUser;
            ProjectAccountCodeLabel.Text = this.theCurrentSample.Project;
            LoginRecordFile1Label.Text = this.theCurrentSample.LogBatch;
            OverallDueDateLabel.Text = this.theCurrentSample.DueDate.ToString();
            // The boolean spec-checking flag is shown as "Yes" or "No".
            if (this.theCurrentSample.DoSpec)
            {
                SpecificationCheckingLabel.Text = "Yes";
            }
            else
            {
                SpecificationCheckingLabel.Text = "No";
            }

            // Each call builds a new table with one row per sample user field, so a sample with
            // three user fields yields three rows. Rows are filled by index, so index 0 and 1
            // depend on FieldName being added before Value.
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataColumn dcFieldName = new System.Data.DataColumn("FieldName");
            System.Data.DataColumn dcValue = new System.Data.DataColumn("Value");
            dt.Columns.Add(dcFieldName);
            dt.Columns.Add(dcValue);
            for (int i = 0; i < theCurrentSample.SampleUserFields.Count; i++)
            {
                System.Data.DataRow newrow = dt.NewRow();
                newrow[0] = theCurrentSample.SampleUserFields[i].Name;
                newrow[1] = theCurrentSample.SampleUserFields[i].CurrentValue;
                dt.Rows.Add(newrow);
            }


            // Replaces the previous sample's table, so the rebind in Page_Load shows this sample's
            // fields on later postbacks without needing the sample object.
            Session["UsrfldDataTable"] = dt;

            // Each header must be a FieldCaption. Otherwise the cast yields null, the assignment
            // throws, and the catch skips the caption loading and the binding below.
            foreach (Infragistics.Web.UI.GridControls.GridField col in this.UserFieldsView.Columns)
            {
                (col.Header as Infragistics.Web.UI.GridControls.FieldCaption).Text = UICommonFunctions.GetI18NString(col.Key);
            }

            // Static captions are loaded only when DisplayWindow runs; on other postbacks they
            // keep the text held in view state.
            LoadI18NStrings();
            UserFieldsView.DataSource = Session["UsrfldDataTable"] as System.Data.DataTable;
            UserFieldsView.DataBind();
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Administrator.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    /// <summary>
    /// The nested control shows itself; any failure is logged and the page continues.
    /// </summary>
    protected void btnComments_Click(object sender, EventArgs e)
    {
        try
        {
            SampleComments.DisplayWindow();
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Administrator.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }    
    }

    /// <summary>
    /// Registers a startup script under the key "Information" that calls the page's OpenPopup with
    /// the spec info page for the current sample. Going through ScriptManager lets the script run
    /// after a partial postback in UpdatePanel1. Appending the browser's current time to the Test
    /// parameter makes the URL differ on each click.
    /// </summary>
    protected void btnSpecialinfo_Click(object sender, EventArgs e)
    {
        try
        {
            string locComponent = "_SAMPLE_";

            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "OpenPopup('../WebExplorer/LWSpecInfo.aspx?acode=" + locComponent + "&SampNo=" + Session["SampNo"].ToString() + "&Test= RS' + (new Date()).getTime(), 690, 900, false, null, false);", true);

        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Administrator.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }            

    }

    /// <summary>
    /// Works like btnSpecialinfo_Click but opens DocumentObjects.aspx with CompName "UserInfo". It
    /// reuses the script key "Information", which is possible because only one button is clicked
    /// per request.
    /// </summary>
    protected void btnObjects_Click(object sender, EventArgs e)
    {
        try
        {
            string locComponent = "UserInfo";

            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "OpenPopup('DocumentObjects.aspx?CompName=" + locComponent + "&SampNo=" + Session["SampNo"].ToString() + "&Test= RS' + (new Date()).getTime(), 690, 700, false, null, false);", true);

        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Administrator.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }    

    }

    

    /// <summary>
    /// Tells the host to close by raising ButtonClicked with false. The null check skips the call
    /// when nothing has subscribed, and this handler, unlike the others, has no try block.
    /// </summary>
    protected void btnCancel_Click(object sender, ImageClickEventArgs e)
    {

        if (ButtonClicked != null)
        {
            ButtonClicked(false);
        }
    }


}
