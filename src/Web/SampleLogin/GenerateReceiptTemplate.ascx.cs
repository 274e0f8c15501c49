/*
 * A user control that shows a sample receipt in a modal popup. A caller sets TheReceipt and then
 * calls Display, which copies the receipt's fields into the labels and opens the popup. Page_Load
 * checks the session for a logged-in user and wires the Print button to the client-side print
 * script. The OK button closes the popup on postback.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public class GenerateReceiptTemplate : System.Web.UI.UserControl
{
    protected Button hiddenTargetControlForModalPopup;
    protected Panel ReceiptPopupDragHandle;
    protected Label SampleNoLabel;
    protected Label LocationCodeLabel;
    protected Label LocationDescLabel;
    protected Label CollectionDateLabel;
    protected Label ProjectAccountCodeLabel;
    protected Label AnalysisOrderedLabel;
    protected Button PrintButton;
    protected Button OkButton;
    protected Panel ReceiptPopup;
    protected AjaxControlToolkit.ModalPopupExtender ReceiptModalPopup;
    protected UpdatePanel UpdatePanel1;

    private Receipt theReceipt;

    public Receipt TheReceipt
    {
        get { return theReceipt; }
        set { theReceipt = value; }
    }

    /// <summary>
    /// TheReceipt must be set first: a null receipt fails at the first label and the exception
    /// reaches the caller. Every label is filled before Show, so the popup opens already populated.
    /// </summary>
    public void Display()
    {
        try
        {
            SampleNoLabel.Text = theReceipt.SampleNo;
            LocationCodeLabel.Text = theReceipt.LocationCode;
            LocationDescLabel.Text = theReceipt.LocationDesc;
            CollectionDateLabel.Text = theReceipt.CollectionDate.ToString();
            ProjectAccountCodeLabel.Text = theReceipt.ProjectAccountCode;
            AnalysisOrderedLabel.Text = theReceipt.Analysis;
            ReceiptModalPopup.Show();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // With no UserName in session, the browser is sent to the login page and the Print
            // button is not wired.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // printStatement copies receiptDiv into a new window, prints it and closes that
                // window.
                PrintButton.Attributes.Add("onclick", "printStatement()");
            }
        }
        catch (Exception ex)
        {
            // Load errors are logged to the database and swallowed rather than rethrown.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void OkButton_Click(object sender, EventArgs e)
    {
        try
        {
            ReceiptModalPopup.Hide();
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
}
