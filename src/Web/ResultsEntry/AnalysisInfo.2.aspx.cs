/*
 * Shows the stored details of one analysis, chosen by the ANALYSIS query-string value, in
 * read-only labels. On the first request, Page_Load may switch the page language and then calls
 * Fetch. Fetch fills the labels from one ViewAnalysisMaster row, and it fills the formula label
 * from AnalSpec even when no row matches. The cancel prompt is attached on every request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClsLIMSSpecGeneration;

public partial class ResultsEntry_AnalysisInfo : LWDataAccessLayer.BasePage
{
    /// <summary>
    /// Holds the table from the latest Fetch and is used only there.
    /// </summary>
    DataTable dt;
   
    AnalSpec objAnal = new AnalSpec();
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Switches only when the culture language differs from the session LCID text.
            if (ObjLus != null && ObjLus.LocalCulture != null && ObjLus.LocalCulture.Language != Page.Session.LCID.ToString())
                servicemethod.Changelanguage(Page, ObjLus.LocalCulture.Language);
            

            Fetch();
        }
        // Sits outside the IsPostBack check, so the button keeps its confirmation after postbacks.
        servicemethod.Alert(btnCancel, ObjLUS.LocalCulture.Language, "LW17199", "Do You Want to Cancel");
    }

    protected void Fetch()
    {
        // A missing parameter becomes an empty string, and each single quote is doubled so the
        // value stays inside the quoted literal: O'Brien becomes O''Brien.
        string analysis = (Request.QueryString["ANALYSIS"] ?? "").Replace("'", "''");
        dt = LWDataAccessLayer.BasePage.DBConnection.GetTable("Select  * from ViewAnalysisMaster where Analysis='" + analysis + "'");
        // With no matching row, the labels keep their markup text. When several rows match, only
        // the first is read.
        if (dt.Rows.Count > 0)
        {
            AnalysisCodeLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["Analysis"].ToString());
            AnalysisNameLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["AnalysisName"].ToString());
            UnitLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["SampleUnits"].ToString());
            DepartmentLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["DepartmentName"].ToString());
            MDLLabel.Text = HttpUtility.HtmlEncode(dt.Rows[0]["Mdlvalues"].ToString());
            SpecInfoLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["SpecialInfoFrFormula"].ToString());
            MethodRefLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["MethodRef"].ToString());
            HoldDaysLabel.Text = HttpUtility.HtmlEncode(dt.Rows[0]["HoldDays"].ToString());
            CalculationLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["Calculation"].ToString());
            CalculationTriggerLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["CalTrgLogic"].ToString());
            ExcelCalLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["fExcelCustCal"].ToString());
            ExcelCalTriggerLabel.Text=HttpUtility.HtmlEncode(dt.Rows[0]["fExceCalTrg"].ToString());

            // Compares text, so only exactly "0" shows NA: a stored 0.00 shows "0.00" and DBNull
            // shows empty.
            USpecLabel.Text = dt.Rows[0]["USpecLimit"].ToString() == "0" ? "NA" : HttpUtility.HtmlEncode(dt.Rows[0]["USpecLimit"].ToString());
            UWarnLabel.Text = dt.Rows[0]["UWarnLimit"].ToString() == "0" ? "NA" : HttpUtility.HtmlEncode(dt.Rows[0]["UWarnLimit"].ToString());
            ListPriceLabel.Text = dt.Rows[0]["ListPrice"].ToString() == "0" ? "NA" : HttpUtility.HtmlEncode(dt.Rows[0]["ListPrice"].ToString());
            LWarnLabel.Text = dt.Rows[0]["LWarnLimit"].ToString() == "0" ? "NA" : HttpUtility.HtmlEncode(dt.Rows[0]["LWarnLimit"].ToString());
            LSpecLabel.Text = dt.Rows[0]["LSpecLimit"].ToString() == "0" ? "NA" : HttpUtility.HtmlEncode(dt.Rows[0]["LSpecLimit"].ToString());
            WorkUnitLabel.Text = dt.Rows[0]["NegRaw_WorkUnit"].ToString() == "0" ? "NA" : HttpUtility.HtmlEncode(dt.Rows[0]["NegRaw_WorkUnit"].ToString());
            SigFigLabel.Text = dt.Rows[0]["SigFig"].ToString() == "0" ? "NA" : HttpUtility.HtmlEncode(dt.Rows[0]["SigFig"].ToString());
            TargetLabel.Text = dt.Rows[0]["TargetValue"].ToString() == "0" ? "NA" : HttpUtility.HtmlEncode(dt.Rows[0]["TargetValue"].ToString());
            // Any text but "0", including DBNull's empty string, reads as Yes.
            ReportableLabel.Text = dt.Rows[0]["ReportAllowed_Tests"].ToString() == "0" ? "No" : "Yes";
            InvoiceLabel.Text = dt.Rows[0]["AnalInvoicedOrNot"].ToString() == "0" ? "No" : "Yes";
        }
        // Uses the raw query-string value, not the quote-doubled copy.
        FormulaLabel.Text = objAnal.GetAnalysisformula(Request.QueryString["ANALYSIS"]);
    }
}
