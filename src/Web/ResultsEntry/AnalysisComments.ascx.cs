/*
 * Provides a modal popup that shows and edits the first comment of one analysis on one sample held
 * in the session's SIMC object. FrameworkInitialize builds an update panel whose template holds a
 * hidden panel and a ModalPopupExtender; the host calls DisplayWindow to fill and open it, and
 * Save writes the text into the analysis's comments and stores the SIMC back. Both paths find the
 * analysis through GetCurrentAnalysis, and both log exceptions instead of throwing them.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using LWSIMCServer;
using LWPlatform;
using AjaxControlToolkit;

/// <summary>
/// Popup user control (~/ResultsEntry/AnalysisComments.ascx, hosted by MultiComponent and
/// DetailResultEntry) that shows and edits the first comment of the analysis named in
/// Session["CompName"] of the sample in Session["SampNo"], working on the SIMC object kept in
/// Session["SIMCOBJ"]; the analysis counterpart of ResultsEntry_SampleComments.
/// </summary>
public class ResultsEntry_AnalysisComments : System.Web.UI.UserControl
{
  protected Button hiddenTargetControlForModalPopup1;
  protected Label lblTitle;
  protected TextBox AnalysisCommentsTextBox;
  protected ImageButton ButtonStoreComments;
  protected ImageButton btnCancel;
  protected Panel AnalysisComments;
  protected ModalPopupExtender AnalysisCommentPopup;
  protected UpdatePanel UpdatePanel1;

  /// <summary>
  /// The controls, and so the fields set in BuildUpdatePanelContent, exist only after the update
  /// panel instantiates its content template; before that they are null.
  /// </summary>
  protected override void FrameworkInitialize()
  {
    base.FrameworkInitialize();
    UpdatePanel1 = new UpdatePanel();
    UpdatePanel1.ID = "UpdatePanel1";
    UpdatePanel1.ContentTemplate = new CompiledTemplateBuilder(new BuildTemplateMethod(BuildUpdatePanelContent));
    Controls.Add(UpdatePanel1);
  }

  private void BuildUpdatePanelContent(Control container)
  {
    // display: none keeps the panel hidden until the extender shows it.
    AnalysisComments = new Panel();
    AnalysisComments.ID = "AnalysisComments";
    AnalysisComments.Attributes["Style"] = "display: none;";
    AnalysisComments.Height = new Unit(201d, UnitType.Pixel);
    AnalysisComments.Width = new Unit(380d, UnitType.Pixel);
    AnalysisComments.CssClass = "modalPopup";

    // ModalPopupExtender requires a target control; this button exists only for that and stays
    // hidden.
    hiddenTargetControlForModalPopup1 = new Button();
    hiddenTargetControlForModalPopup1.ID = "hiddenTargetControlForModalPopup1";
    hiddenTargetControlForModalPopup1.Attributes["Style"] = "display: none";
    AnalysisComments.Controls.Add(hiddenTargetControlForModalPopup1);

    AnalysisComments.Controls.Add(new LiteralControl("<table class=\"TableStyle TabsBackground_ResultTemplate\"><tr><td colspan=\"2\" bgcolor=\"#bbc6d4\" style=\"padding: 10px;\">"));
    lblTitle = new Label();
    lblTitle.ID = "lblTitle";
    lblTitle.Text = "Analysis Comments";
    lblTitle.CssClass = "Screen_Name";
    AnalysisComments.Controls.Add(lblTitle);

    AnalysisComments.Controls.Add(new LiteralControl("</td></tr><tr><td colspan=\"2\" align=\"center\">"));
    AnalysisCommentsTextBox = new TextBox();
    AnalysisCommentsTextBox.ID = "AnalysisCommentsTextBox";
    AnalysisCommentsTextBox.Height = new Unit(112d, UnitType.Pixel);
    AnalysisCommentsTextBox.TextMode = TextBoxMode.MultiLine;
    AnalysisCommentsTextBox.Width = new Unit(348d, UnitType.Pixel);
    AnalysisComments.Controls.Add(AnalysisCommentsTextBox);

    AnalysisComments.Controls.Add(new LiteralControl("</td></tr><tr><td align=\"center\">"));
    ButtonStoreComments = new ImageButton();
    ButtonStoreComments.ID = "ButtonStoreComments";
    // CausesValidation false lets Save post back without running validators on the host page.
    ButtonStoreComments.CausesValidation = false;
    ButtonStoreComments.AlternateText = "Save";
    ButtonStoreComments.Click += new ImageClickEventHandler(ButtonStoreComments_Click);
    AnalysisComments.Controls.Add(ButtonStoreComments);

    AnalysisComments.Controls.Add(new LiteralControl("</td><td align=\"left\">"));
    btnCancel = new ImageButton();
    btnCancel.ID = "btnCancel";
    btnCancel.CausesValidation = false;
    btnCancel.AlternateText = "Cancel";
    AnalysisComments.Controls.Add(btnCancel);
    AnalysisComments.Controls.Add(new LiteralControl("</td></tr></table>"));
    container.Controls.Add(AnalysisComments);

    // The popup opens only when DisplayWindow calls Show(); Cancel closes it on the client.
    AnalysisCommentPopup = new ModalPopupExtender();
    AnalysisCommentPopup.ID = "AnalysisCommentPopup";
    // These are server IDs resolved in the same naming container, so they must match the IDs set
    // above.
    AnalysisCommentPopup.TargetControlID = "hiddenTargetControlForModalPopup1";
    AnalysisCommentPopup.PopupControlID = "AnalysisComments";
    AnalysisCommentPopup.BackgroundCssClass = "modalBackground";
    AnalysisCommentPopup.CancelControlID = "btnCancel";
    container.Controls.Add(AnalysisCommentPopup);
  }

  /// <summary>
  /// Image URLs are set on the first request only and kept in view state after that; SelLanguage
  /// "en" gives ../images/EN/Btn_save_Reg.gif, and a missing value gives
  /// ../images//Btn_save_Reg.gif because Convert.ToString turns null into an empty string.
  /// </summary>
  protected void Page_Load(object sender, EventArgs e)
  {
    if (!IsPostBack)
    {
      string strLanguage = Convert.ToString(Session["SelLanguage"]).ToUpper();
      ButtonStoreComments.ImageUrl = "../images/" + strLanguage + "/Btn_save_Reg.gif";
      btnCancel.ImageUrl = "../images/" + strLanguage + "/Cancel1_Reg.gif";
    }
  }

  /// <summary>
  /// The analysis of the session's sample and component, or null when the sample has none of
  /// that code.
  /// </summary>
  private AssignedAnalysis GetCurrentAnalysis(SIMC theSIMC)
  {
    // A missing SampNo or CompName makes ToString throw, which both callers catch and log. Codes
    // are compared after upper-casing both sides, so "ph" matches "PH", and the first match wins
    // when several share a code.
    Sample theCurrentSample = theSIMC.SampGroup.Samps.GetItem(Session["SampNo"].ToString());
    string strComponentName = Session["CompName"].ToString();
    return theCurrentSample.Analyses.FirstOrDefault(theAnalysis => theAnalysis.AnalysisCode.ToUpper() == strComponentName.ToUpper());
  }

  public void DisplayWindow()
  {
    try
    {
      lblTitle.Text = UICommonFunctions.GetI18NString(12501, "Comments for Component") + " : " + Session["CompName"].ToString();
      AssignedAnalysis theAnalysis = GetCurrentAnalysis((SIMC)Session["SIMCOBJ"]);
      // The box is cleared when there is no analysis or no comment, so text from an earlier
      // opening does not carry over.
      AnalysisCommentsTextBox.Text = (theAnalysis != null && theAnalysis.TheComments.Count > 0) ? theAnalysis.TheComments[0].TheComment : string.Empty;
      // Show is reached only when nothing above throws; on an exception the error is logged and
      // the popup is not opened.
      AnalysisCommentPopup.Show();
    }
    catch (Exception ex)
    {
      LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Low.ToString(), LWPlatform.Error.LOG_TYPE.GUI.ToString());
    }
  }

  protected void ButtonStoreComments_Click(object sender, EventArgs e)
  {
    try
    {
      SIMC theSIMC = (SIMC)Session["SIMCOBJ"];
      AssignedAnalysis theAnalysis = GetCurrentAnalysis(theSIMC);
      // With no matching analysis nothing changes, yet the SIMC is still stored back and the popup
      // hidden.
      if (theAnalysis != null)
      {
        // The first comment is overwritten in place; one is added only when the analysis has none.
        if (theAnalysis.TheComments.Count > 0)
          theAnalysis.TheComments[0].TheComment = AnalysisCommentsTextBox.Text;
        else
        {
          WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
          // The new comment is built from the SIMC's user info and a database from the signed-in
          // user's authentication object, then appended as the analysis's only comment.
          Comment analysisComment = new Comment(theSIMC.TheUserInfo, authenticateObject.CreateDatabase());
          analysisComment.TheComment = AnalysisCommentsTextBox.Text;
          theAnalysis.TheComments.Add(analysisComment);
        }
      }
      Session["SIMCOBJ"] = theSIMC;
      // If anything above throws, Hide is skipped and the error is logged.
      AnalysisCommentPopup.Hide();
    }
    catch (Exception ex)
    {
      LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Low.ToString(), LWPlatform.Error.LOG_TYPE.GUI.ToString());
    }
  }
}
