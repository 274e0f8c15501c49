using System;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using AjaxControlToolkit;
using LWBusinessLayer;

/// <summary>
/// Pop-up listing the result rows held in Session["CHECKSUM"]. Every time the pop-up is shown, one
/// audit entry is written for each listed row.
/// </summary>
public class ResultsEntry_ResultCheckSum : System.Web.UI.UserControl
{
    protected Button hiddenTargetControlForModalPopup;
    protected Panel ResultCheckSumPopUpHandle;
    protected Label lblCheckSumMsg;
    protected WebDataGrid ResultCheckSumView;
    protected ImageButton btnOk;
    protected Panel ResultCheckSumPopUp;
    protected ModalPopupExtender CheckSumPopUp;
    protected UpdatePanel UpdatePanel1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            btnOk.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
            lblCheckSumMsg.Text = I18N.GetLocalText(0, "Invalid result row(s)");
        }
        // This runs on every request, postbacks included, while the session table has rows, so paging
        // keeps its data. It only binds; the rows are audited when the pop-up is shown.
        if (Session["CHECKSUM"] != null && ((DataTable)Session["CHECKSUM"]).Rows.Count > 0)
        {
            ResultCheckSumView.DataSource = (DataTable)Session["CHECKSUM"];
            ResultCheckSumView.DataBind();
        }
    }

    public void DisplayWindow()
    {
        try
        {
            DataTable dtCheckSum = new DataTable();
            if (Session["CHECKSUM"] != null)
            {
                // Binding an empty source first clears the grid before the session table is bound.
                ResultCheckSumView.DataSource = null;
                ResultCheckSumView.DataBind();
                dtCheckSum = (DataTable)Session["CHECKSUM"];
                BindGrid(dtCheckSum);
                foreach (GridField field in ResultCheckSumView.Columns)
                {
                    // The column Key doubles as the lookup key for the translated header.
                    field.Header.Text = UICommonFunctions.GetI18NString(field.Key);
                }
                CheckSumPopUp.Show();
            }
        }
        catch
        {
            throw;
        }
    }

    private void BindGrid(DataTable dtCheckSum)
    {
        try
        {
            ResultCheckSumView.DataSource = dtCheckSum;
            ResultCheckSumView.DataBind();
            BusinessAuditMgmt auditMgmt = new BusinessAuditMgmt();
            StringBuilder auditValue;
            foreach (DataRow row in dtCheckSum.Rows)
            {
                auditValue = new StringBuilder();
                // Apostrophes in the analyte are doubled, so 5'-NT is stored as 5''-NT. The audit
                // value has the form Acode,Analyte.
                auditValue.Append(row["Acode"].ToString() + "," + row["Analyte"].ToString().Replace("'", "''"));
                auditMgmt.AddToAuditPropertyList("ResultChecksum", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.String, string.Empty, auditValue.ToString(), "SAMPLE", row["SampleNo"].ToString());
            }
            // All rows collected above are submitted in a single audit call.
            auditMgmt.PerformAuditForWeb("Audited in Silent mode", "Silent", null);
            auditMgmt = null;
        }
        catch
        {
            throw;
        }
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        try
        {
            // The client already closes the pop-up through OkControlID. This call also hides it on
            // the server after the postback.
            CheckSumPopUp.Hide();
        }
        catch
        {
            throw;
        }
    }
}
