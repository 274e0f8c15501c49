/*
 * A user control that shows a modal popup for viewing and editing the first comment of the current
 * sample, which it reads from objects kept in session state. It builds its control tree in code:
 * an UpdatePanel holds a hidden panel with a title, a multi-line text box and save and cancel
 * image buttons, plus a ModalPopupExtender tied to a hidden button. A host calls DisplayWindow to
 * load the sample's first comment into the text box and open the popup. The save handler then
 * reloads the same session objects, overwrites or adds the comment, and closes the popup. Every
 * entry point catches exceptions and logs them with LWErrorHandler instead of rethrowing.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Data.SqlClient;
using LWSIMCServer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using AjaxControlToolkit;

public class ResultsEntry_SampleComments : System.Web.UI.UserControl
{
  protected Button hiddenTargetControlForModalPopup1;
  protected Label lblTitle;
  protected TextBox SampleCommentsTextBox;
  protected ImageButton ButtonStoreComments;
  protected ImageButton btnCancel;
  protected Panel SampleComments;
  protected ModalPopupExtender SampleCommentPopup;
  protected UpdatePanel UpdatePanel1;

  string strSampleNo;
  string DBName;
  string DBType;
  string strUserInitial;
  string strPassword;
  int intUserNo;
  private LWSIMCServer.SIMC theSIMC;
  private Database theConnection;
  private LWSIMCServer.Sample theCurrentSample;
  string strSampleComments;

  /// <summary>
  /// Building the tree right after the base call means the child controls exist before Init and
  /// view-state loading, so the fields used in Page_Load and the click handler are set on every
  /// request.
  /// </summary>
  protected override void FrameworkInitialize()
  {
    base.FrameworkInitialize();
    BuildControlTree();
  }

  private void BuildControlTree()
  {
    Controls.Add(new LiteralControl("\r\n\r\n<link href=\"~/Css/LWCss.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n<link href=\"~/Css/GalleVan.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n"));

    UpdatePanel1 = new UpdatePanel();
    // The panel's content comes from a template built by BuildUpdatePanelContent, so the popup and
    // its buttons sit inside the UpdatePanel's partial-update region.
    UpdatePanel1.ContentTemplate = new CompiledTemplateBuilder(new BuildTemplateMethod(BuildUpdatePanelContent));
    UpdatePanel1.ID = "UpdatePanel1";
    Controls.Add(UpdatePanel1);

    Controls.Add(new LiteralControl("\r\n"));
  }

  private void BuildUpdatePanelContent(Control container)
  {
    container.Controls.Add(new LiteralControl("\r\n        "));

    SampleComments = new Panel();
    SampleComments.ApplyStyleSheetSkin(Page);
    SampleComments.ID = "SampleComments";
    // The inline display:none keeps the panel invisible until the extender shows it on the client.
    SampleComments.Attributes["Style"] = "display: none;";
    SampleComments.Height = new Unit(200d, UnitType.Pixel);
    SampleComments.Width = new Unit(380d, UnitType.Pixel);
    SampleComments.CssClass = "modalPopup";
    SampleComments.ScrollBars = ScrollBars.Auto;

    SampleComments.Controls.Add(new LiteralControl("\r\n            "));

    // This button is never meant to be clicked; it exists only as the extender's TargetControlID,
    // because the popup is opened from the server with Show().
    hiddenTargetControlForModalPopup1 = new Button();
    hiddenTargetControlForModalPopup1.ApplyStyleSheetSkin(Page);
    hiddenTargetControlForModalPopup1.ID = "hiddenTargetControlForModalPopup1";
    hiddenTargetControlForModalPopup1.Attributes["Style"] = "display: none";
    SampleComments.Controls.Add(hiddenTargetControlForModalPopup1);

    SampleComments.Controls.Add(new LiteralControl("\r\n            <table class=\"TableStyle TabsBackground_ResultTemplate\">\r\n                <tr>\r\n                    <td colspan=\"2\" bgcolor=\"#bbc6d4\" style=\"padding: 10px;\">\r\n                        "));

    lblTitle = new Label();
    lblTitle.ApplyStyleSheetSkin(Page);
    lblTitle.ID = "lblTitle";
    lblTitle.Text = "Analysis Comments";
    lblTitle.CssClass = "Screen_Name";
    SampleComments.Controls.Add(lblTitle);

    SampleComments.Controls.Add(new LiteralControl("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td colspan=\"2\" align=\"center\">\r\n                        "));

    SampleCommentsTextBox = new TextBox();
    SampleCommentsTextBox.ApplyStyleSheetSkin(Page);
    SampleCommentsTextBox.ID = "SampleCommentsTextBox";
    SampleCommentsTextBox.Height = new Unit(112d, UnitType.Pixel);
    SampleCommentsTextBox.TextMode = TextBoxMode.MultiLine;
    SampleCommentsTextBox.Width = new Unit(348d, UnitType.Pixel);
    SampleComments.Controls.Add(SampleCommentsTextBox);

    SampleComments.Controls.Add(new LiteralControl("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td align=\"center\">\r\n                        "));

    ButtonStoreComments = new ImageButton();
    ButtonStoreComments.ApplyStyleSheetSkin(Page);
    ButtonStoreComments.ID = "ButtonStoreComments";
    ButtonStoreComments.CausesValidation = false;
    ButtonStoreComments.Attributes["alt"] = "Save";
    ButtonStoreComments.Width = new Unit(89d, UnitType.Pixel);
    ButtonStoreComments.Height = new Unit(32d, UnitType.Pixel);
    ButtonStoreComments.Attributes["border"] = "0";
    ButtonStoreComments.Click += new ImageClickEventHandler(ButtonStoreComments_Click);
    SampleComments.Controls.Add(ButtonStoreComments);

    SampleComments.Controls.Add(new LiteralControl("\r\n                    </td>\r\n                    <td align=\"left\">\r\n                        "));

    btnCancel = new ImageButton();
    btnCancel.ApplyStyleSheetSkin(Page);
    btnCancel.ID = "btnCancel";
    // Cancel has no server Click handler: the extender's CancelControlID closes the popup on the
    // client without a postback.
    btnCancel.CausesValidation = false;
    btnCancel.Attributes["alt"] = "Cancel";
    btnCancel.Width = new Unit(89d, UnitType.Pixel);
    btnCancel.Height = new Unit(32d, UnitType.Pixel);
    btnCancel.Attributes["border"] = "0";
    SampleComments.Controls.Add(btnCancel);

    SampleComments.Controls.Add(new LiteralControl("\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        "));

    container.Controls.Add(SampleComments);

    container.Controls.Add(new LiteralControl("\r\n        "));

    SampleCommentPopup = new ModalPopupExtender();
    SampleCommentPopup.ApplyStyleSheetSkin(Page);
    SampleCommentPopup.ID = "SampleCommentPopup";
    // These are the short server IDs of controls in the same naming container, which the extender
    // resolves to their client IDs.
    SampleCommentPopup.TargetControlID = "hiddenTargetControlForModalPopup1";
    SampleCommentPopup.PopupControlID = "SampleComments";
    SampleCommentPopup.BackgroundCssClass = "modalBackground";
    SampleCommentPopup.CancelControlID = "btnCancel";
    SampleCommentPopup.RepositionMode = ModalPopupRepositionMode.RepositionOnWindowScroll;
    container.Controls.Add(SampleCommentPopup);

    container.Controls.Add(new LiteralControl("\r\n    "));
  }

  public void DisplayWindow()
  {
    try
    {
      // If Session["SampNo"] is missing, this throws, the catch logs it, and the popup is not
      // shown.
      lblTitle.Text = UICommonFunctions.GetI18NString(11885, "Comments for Sample No") + " : " + Session["SampNo"].ToString();
      WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
      theConnection = authenticateObject.CreateDatabase();

      DBName = authenticateObject.DatabaseName.ToString();
      DBType = authenticateObject.DatabaseType.ToString();
      strUserInitial = authenticateObject.UserInitials.ToString();
      strPassword = authenticateObject.Password.ToString();
      intUserNo = authenticateObject.UserID;

      strSampleNo = Session["SampNo"].ToString();
      theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];

      // The sample is looked up by its number in the sample group of the session's SIMC object, so
      // the popup edits the object held in session.
      theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);

      // Only the first comment is shown; with no comments the box is empty, e.g. Count 0 gives
      // string.Empty and Count 3 gives TheComments[0].TheComment.
      strSampleComments =(theCurrentSample.TheComments.Count>0)? theCurrentSample.TheComments[0].TheComment : string.Empty;
      SampleCommentsTextBox.Text = strSampleComments;

      // Show opens the popup in the response to this request, since its hidden target button is
      // never clicked.
      SampleCommentPopup.Show();
    }
    catch (Exception ex)
    {
      LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Low.ToString(), LWPlatform.Error.LOG_TYPE.GUI.ToString());
    }
  }

  protected void Page_Load(object sender, EventArgs e)
  {
    try
    {
      // Image URLs and hover scripts are set only on the first load; on later postbacks the
      // buttons keep them through view state. The language folder is the session language
      // upper-cased, e.g. "en" gives "../images/EN/Btn_save_Reg.gif".
      if (!IsPostBack)
      {
        ButtonStoreComments.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif";
        ButtonStoreComments.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_hove.gif';");
        ButtonStoreComments.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif';");
        btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
        btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
        btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
      }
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
      // Instance fields do not survive between requests, so the handler reads the sample number,
      // SIMC object and database again instead of relying on what DisplayWindow set.
      strSampleNo = Session["SampNo"].ToString();
      theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];
      theConnection = ((WebAuthentication)Session["authenticateObject"]).CreateDatabase();

      theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
      // An existing first comment is overwritten in place; otherwise a new Comment is built from
      // the user info and database and added, so the sample ends up with exactly one edited
      // comment either way.
      if (theCurrentSample.TheComments.Count > 0)
        theCurrentSample.TheComments[0].TheComment = SampleCommentsTextBox.Text;
      else
      {
        Comments comment = theCurrentSample.TheComments;
        Comment sampleComment = new Comment(theSIMC.TheUserInfo, theConnection);
        sampleComment.TheComment = SampleCommentsTextBox.Text;
        comment.Add(sampleComment);
      }

      // The edited object graph is written back under the same session key that DisplayWindow and
      // this handler read from.
      Session["SIMCOBJ"] = theSIMC;

      // Hide is reached only when every earlier step succeeds; after an exception the error is
      // only logged and Hide is not called.
      SampleCommentPopup.Hide();
    }
    catch (Exception ex)
    {
      LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Low.ToString(), LWPlatform.Error.LOG_TYPE.GUI.ToString());
    }
  }
}
