/*
 * Builds the login page's control tree in code on top of the Login1 page class. It creates a head
 * with two stylesheets, an icon and client scripts, then a form holding a ScriptManager, labels,
 * two text boxes, required-field validators with callouts, the database and language drop-downs
 * and three image buttons. The head, the form and the form's controls are stored in Login1's
 * protected fields, which Login1's Page_Load and handlers read. FrameworkInitialize calls
 * BuildControlTree, which wraps the head and form in literal markup. The form does not render its
 * children in sequence: RenderForm writes a table layout by hand and picks each child by its
 * position in form.Controls, so the Add order in BuildForm and the indices in RenderForm must
 * change together.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
    /// <summary>
    /// Layout of the login page
    /// </summary>
    public class login_aspx : global::Login1
    {
        public login_aspx()
        {
            // Sets the page's app-relative virtual path, which ASP.NET uses to resolve relative
            // paths for this page.
            this.AppRelativeVirtualPath = "~/Login.aspx";
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30000000 / 86400)
            // before a request is timed out.
            Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// ASP.NET calls this before the page lifecycle events, so the fields are already assigned
        /// when Login1.Page_Load runs and when postback data is loaded into the controls.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            BuildControlTree();
        }

        private void BuildControlTree()
        {
            // With the MAC enabled, view state that was changed on the client is rejected on
            // postback. Login1 relies on view state for DataBaseKey and MethodName.
            this.EnableViewStateMac = true;
            this.EnableEventValidation = false;
            this.ViewStateEncryptionMode = ViewStateEncryptionMode.Never;
            InitializeCulture();

            // Markup before the head: the XHTML doctype and the opening html element.
            Controls.Add(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            Controls.Add(BuildHead());
            // The body puts focus on the user name box on load, using SetFocus from the head
            // script, and returns false from oncontextmenu so the browser's context menu does not
            // open.
            Controls.Add(new LiteralControl("\r\n<body onload=\"SetFocus()\" oncontextmenu=\"return false\">\r\n  \r\n    "));
            Controls.Add(BuildForm());
            Controls.Add(new LiteralControl("\r\n\r\n\r\n\r\n</body>\r\n</html>\r\n"));
        }

        private HtmlHead BuildHead()
        {
            HtmlHead head = new HtmlHead("head");
            // Stores the head in the Head1 field so page code can reach it.
            Head1 = head;
            head.ID = "Head1";

            HtmlTitle title = new HtmlTitle();
            title.Controls.Add(new LiteralControl("Login Page"));
            head.Controls.Add(title);

            HtmlLink styleLink = new HtmlLink();
            styleLink.Href = "Css/GalleVan.css";
            styleLink.Attributes["rel"] = "stylesheet";
            styleLink.Attributes["type"] = "text/css";
            head.Controls.Add(styleLink);

            HtmlLink lwStyleLink = new HtmlLink();
            lwStyleLink.Href = "Css/LWCss.css";
            lwStyleLink.Attributes["rel"] = "stylesheet";
            lwStyleLink.Attributes["type"] = "text/css";
            head.Controls.Add(lwStyleLink);

            HtmlLink iconLink = new HtmlLink();
            iconLink.Attributes["rel"] = "shortcut icon";
            iconLink.Attributes["type"] = "image/x-icon";
            iconLink.Href = "Images/favicon.ico";
            head.Controls.Add(iconLink);

            // These client functions depend on element ids produced elsewhere in this file.
            // SetFocus and firebuttoneven use LoginNameTextBox and LoginButton, whose client ids
            // equal their server IDs because the form is not a naming container.
            // HideLanguageSelectionRow uses the langListRow and langListSpace rows written by
            // RenderForm. firebuttoneven moves focus to the login button when Enter (keyCode 13)
            // is pressed.
            head.Controls.Add(new LiteralControl("\r\n\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n     function SetTestImageOn(object)\r\n    {\r\n        object.src=\"images/Blank_Hov.GIF\";\r\n    }\r\n    function SetTestImageOff(object)\r\n    {\r\n        object.src=\"images/Blank_Reg.GIF\";\r\n    }\r\n    function firebuttoneven(gettestbox,e)\r\n    {\r\n      if (e.keyCode==13)\r\n      {\r\n         document.getElementById('LoginButton').focus();\r\n      }\r\n    }\r\n    function SetFocus()\r\n    {\r\n        document.getElementById('LoginNameTextBox').focus();\r\n    }\r\n    function HideLanguageSelectionRow()\r\n    {\r\n        var row = document.getElementById('langListRow');\r\n        row.style.display = 'none';\r\n        row = document.getElementById('langListSpace');\r\n        row.style.display = 'none';\r\n    }\r\n    </script> \r\n"));
            return head;
        }

        private HtmlForm BuildForm()
        {
            HtmlForm form = new HtmlForm();
            form1 = form;
            form.ID = "form1";

            // The ScriptManager is added first, so it sits at index 0 of form.Controls, and the
            // callout extenders added later locate it on the page. AsyncPostBackTimeout is in
            // seconds, so 3600 allows one hour for a partial postback.
            ScriptManager1 = new ScriptManager();
            ScriptManager1.ID = "ScriptManager1";
            ScriptManager1.AsyncPostBackTimeout = 3600;
            ScriptManager1.LoadScriptsBeforeUI = true;
            ScriptManager1.AllowCustomErrorsRedirect = false;
            ScriptManager1.EnableScriptLocalization = true;
            ScriptManager1.EnableScriptGlobalization = true;
            form.Controls.Add(ScriptManager1);

            LblUserHeader = new Label();
            LblUserHeader.ID = "LblUserHeader";
            LblUserHeader.Text = "USER LOGIN";
            // With view state off, the label texts come from these literals on every request.
            LblUserHeader.EnableViewState = false;
            form.Controls.Add(LblUserHeader);

            LblUserId = new Label();
            LblUserId.ID = "LblUserId";
            LblUserId.Text = "User ID";
            LblUserId.EnableViewState = false;
            form.Controls.Add(LblUserId);

            LoginNameTextBox = new TextBox();
            LoginNameTextBox.ID = "LoginNameTextBox";
            LoginNameTextBox.CssClass = "TextBoxes11";
            form.Controls.Add(LoginNameTextBox);

            // Display None keeps the validator from drawing its own message. Its ErrorMessage
            // appears only through the callout extender whose TargetControlID names this
            // validator.
            RFVLoginName = new RequiredFieldValidator();
            RFVLoginName.ID = "RFVLoginName";
            RFVLoginName.Width = new Unit(120d, UnitType.Pixel);
            RFVLoginName.Display = ValidatorDisplay.None;
            RFVLoginName.ControlToValidate = "LoginNameTextBox";
            RFVLoginName.ErrorMessage = "Please,  Enter User Name";
            RFVLoginName.Attributes["style"] = "position: static;";
            RFVLoginName.SetFocusOnError = true;
            form.Controls.Add(RFVLoginName);

            ValidatorLoginName = new AjaxControlToolkit.ValidatorCalloutExtender();
            ValidatorLoginName.ID = "ValidatorLoginName";
            ValidatorLoginName.TargetControlID = "RFVLoginName";
            form.Controls.Add(ValidatorLoginName);

            LblPassword = new Label();
            LblPassword.ID = "LblPassword";
            LblPassword.Text = "Password";
            LblPassword.EnableViewState = false;
            form.Controls.Add(LblPassword);

            PasswordTextBox = new TextBox();
            PasswordTextBox.ID = "PasswordTextBox";
            // In Password mode the box does not echo its value back after a postback, so the user
            // retypes it after each round trip, including a language or database change.
            PasswordTextBox.TextMode = TextBoxMode.Password;
            PasswordTextBox.CssClass = "TextBoxes11";
            // Pressing Enter here moves focus to LoginButton through firebuttoneven, instead of
            // submitting from the text box.
            PasswordTextBox.Attributes["onkeydown"] = "firebuttoneven(this,event)";
            PasswordTextBox.EnableViewState = false;
            form.Controls.Add(PasswordTextBox);

            RFPassword = new RequiredFieldValidator();
            RFPassword.ID = "RFPassword";
            RFPassword.Width = new Unit(120d, UnitType.Pixel);
            RFPassword.Display = ValidatorDisplay.None;
            RFPassword.ControlToValidate = "PasswordTextBox";
            RFPassword.ErrorMessage = "Please,  Enter Password";
            RFPassword.Attributes["style"] = "text-align:left;position: static;";
            RFPassword.SetFocusOnError = true;
            form.Controls.Add(RFPassword);

            ValidatorPassword = new AjaxControlToolkit.ValidatorCalloutExtender();
            ValidatorPassword.ID = "ValidatorPassword";
            ValidatorPassword.TargetControlID = "RFPassword";
            form.Controls.Add(ValidatorPassword);

            lblAvailDatabase = new Label();
            lblAvailDatabase.ID = "lblAvailDatabase";
            lblAvailDatabase.Text = "Available Databases";
            lblAvailDatabase.EnableViewState = false;
            form.Controls.Add(lblAvailDatabase);

            DdlDataBaseList = new DropDownList();
            DdlDataBaseList.ID = "DdlDataBaseList";
            // AutoPostBack posts the form as soon as the selection changes. The handler wired
            // below clears and reloads the language list for the newly chosen database.
            DdlDataBaseList.AutoPostBack = true;
            DdlDataBaseList.Attributes["onkeydown"] = "firebuttoneven(this,event)";
            DdlDataBaseList.CssClass = "select_list_10";
            DdlDataBaseList.Width = new Unit(158d, UnitType.Pixel);
            DdlDataBaseList.SelectedIndexChanged += new EventHandler(DdlDataBaseList_SelectedIndexChanged);
            form.Controls.Add(DdlDataBaseList);

            LblLanguage = new Label();
            LblLanguage.ID = "LblLanguage";
            LblLanguage.Text = "Select Language";
            LblLanguage.EnableViewState = false;
            form.Controls.Add(LblLanguage);

            Ddllanguage = new DropDownList();
            Ddllanguage.ID = "Ddllanguage";
            Ddllanguage.Attributes["onkeydown"] = "firebuttoneven(this,event)";
            // Also posts back on change and raises Ddllanguage_SelectedIndexChanged.
            Ddllanguage.AutoPostBack = true;
            Ddllanguage.CssClass = "select_list_10";
            Ddllanguage.Width = new Unit(158d, UnitType.Pixel);
            Ddllanguage.SelectedIndexChanged += new EventHandler(Ddllanguage_SelectedIndexChanged);
            form.Controls.Add(Ddllanguage);

            LoginButton = new ImageButton();
            LoginButton.ID = "LoginButton";
            LoginButton.Attributes["alt"] = "Login";
            LoginButton.Width = new Unit(89d, UnitType.Pixel);
            LoginButton.Height = new Unit(32d, UnitType.Pixel);
            LoginButton.Attributes["border"] = "0";
            // LoginButton keeps the default CausesValidation, so both required-field validators
            // must pass before LoginButton_Click runs and reads the fields, database and language.
            LoginButton.Click += new ImageClickEventHandler(LoginButton_Click);
            form.Controls.Add(LoginButton);

            CancelButton = new ImageButton();
            CancelButton.ID = "CancelButton";
            // Validation is turned off so Cancel posts back even when the user name and password
            // are empty.
            CancelButton.CausesValidation = false;
            CancelButton.Attributes["alt"] = "Cancel";
            CancelButton.Width = new Unit(89d, UnitType.Pixel);
            CancelButton.Height = new Unit(32d, UnitType.Pixel);
            CancelButton.Attributes["border"] = "0";
            CancelButton.Click += new ImageClickEventHandler(CancelButton_Click);
            form.Controls.Add(CancelButton);

            ImageButton1 = new ImageButton();
            ImageButton1.ID = "ImageButton1";
            // Invisible, so its RenderControl at index 16 writes nothing. Page_Load sets the same
            // hover attributes again on every request.
            ImageButton1.Visible = false;
            ImageButton1.CausesValidation = false;
            ImageButton1.Attributes["onmouseout"] = "SetTestImageOff(this)";
            ImageButton1.Attributes["onmouseover"] = "SetTestImageOn(this)";
            ImageButton1.Attributes["src"] = "images/Blank_Reg.GIF";
            ImageButton1.Attributes["alt"] = "Cancel";
            ImageButton1.Width = new Unit(89d, UnitType.Pixel);
            ImageButton1.Height = new Unit(32d, UnitType.Pixel);
            ImageButton1.Attributes["border"] = "0";
            form.Controls.Add(ImageButton1);

            // With a render delegate set, HtmlForm still writes its own form tag and hidden
            // fields, but calls RenderForm for the content in place of rendering its children in
            // order. The form is passed in as container.
            form.SetRenderMethodDelegate(new RenderMethod(RenderForm));
            return form;
        }

        /// <summary>
        /// The indices follow the Add order in BuildForm: 0 ScriptManager1, 1 LblUserHeader, 2 to 5
        /// the user ID label, box, validator and callout, 6 to 9 the same four for the password, 10
        /// and 11 the database label and list, 12 and 13 the language label and list, 14
        /// LoginButton, 15 CancelButton, 16 ImageButton1. Inserting a control earlier in BuildForm
        /// shifts every later index.
        /// </summary>
        private void RenderForm(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n    ");
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n        <table width=\"1000\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" align=\"center\" style=\"margin-left:auto;margin-right:auto;\">\r\n          <tr>\r\n                <td><img src=\"images/");
            // The image folder comes from the session. For example, a LoginDir of "blue" gives the
            // source images/blue/logo_lims.gif.
            Response.Write(Session["LoginDir"]);
            writer.Write("/logo_lims.gif\" width=\"1000\" height=\"119\" /></td>\r\n          </tr>\r\n          <tr>\r\n                <td height=\"540\" width=\"1000\" background=\"images/");
            Response.Write(Session["LoginDir"]);
            writer.Write("/\" align=\"center\" valign=\"top\">\r\n                    <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                      <tr>\r\n                        <td width=\"");
            // The inner cell's width and height are taken from the TdWidth and TdHeight session
            // values.
            Response.Write(Session["TdWidth"]);
            writer.Write("\" height=\"");
            Response.Write(Session["TdHeight"]);
            writer.Write("\" align=\"left\" valign=\"top\" background=\"images/");
            Response.Write(Session["LoginDir"]);
            writer.Write("/\">\r\n                            <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                              <tr>\r\n                                <td colspan=\"2\">");
            // The header label spans both columns above the field rows.
            container.Controls[1].RenderControl(writer);
            writer.Write("</td>\r\n                              </tr>\r\n                              <tr>\r\n                                <td align=\"left\" valign=\"middle\"><span>");
            container.Controls[2].RenderControl(writer);
            writer.Write("</span></td>\r\n                                                                        <td align=\"left\" valign=\"middle\" >\r\n                                                                           ");
            // The text box, its validator and its callout are written into the same cell, so the
            // callout is placed beside the input.
            container.Controls[3].RenderControl(writer);
            writer.Write("\r\n                                                                            ");
            container.Controls[4].RenderControl(writer);
            writer.Write("\r\n                                                                            ");
            container.Controls[5].RenderControl(writer);
            writer.Write("\r\n                                </td>\r\n                              </tr>\r\n                              <tr>\r\n                                <td align=\"left\" valign=\"middle\"><span>");
            container.Controls[6].RenderControl(writer);
            writer.Write("</span></td>\r\n                                                                        <td align=\"left\" valign=\"middle\">\r\n                                                                             ");
            container.Controls[7].RenderControl(writer);
            writer.Write("\r\n                                                                            ");
            container.Controls[8].RenderControl(writer);
            writer.Write("\r\n                                                                            ");
            container.Controls[9].RenderControl(writer);
            writer.Write("\r\n                                </td>\r\n                              </tr>\r\n                              <tr>\r\n                                <td align=\"left\" valign=\"middle\"><span>");
            container.Controls[10].RenderControl(writer);
            writer.Write("</span></td>\r\n                                                                        <td align=\"left\" valign=\"middle\">\r\n                                                                            ");
            container.Controls[11].RenderControl(writer);
            // The ids langListSpace and langListRow are the rows that HideLanguageSelectionRow in
            // the head script hides.
            writer.Write("\r\n                                </td>\r\n                              </tr>\r\n                              <tr id=\"langListSpace\">\r\n                                <td colspan=\"2\"></td>\r\n                              </tr>\r\n                              <tr id=\"langListRow\">\r\n                                <td align=\"left\" valign=\"middle\"><span>");
            container.Controls[12].RenderControl(writer);
            writer.Write("</span></td>\r\n                                                                        <td align=\"left\" valign=\"middle\">\r\n                                                                            ");
            container.Controls[13].RenderControl(writer);
            writer.Write("\r\n                                </td>\r\n                              </tr>\r\n                              <tr>\r\n                                <td colspan=\"2\">\r\n                                    ");
            // Login, Cancel and the hidden ImageButton1 share a single cell spanning both columns.
            container.Controls[14].RenderControl(writer);
            writer.Write("\r\n                                    ");
            container.Controls[15].RenderControl(writer);
            writer.Write("\r\n                                    ");
            container.Controls[16].RenderControl(writer);
            writer.Write("\r\n                                </td>\r\n                              </tr>\r\n                            </table>\r\n                        </td>\r\n                      </tr>\r\n                    </table>\r\n                </td>\r\n          </tr>\r\n        </table>\r\n    ");
        }
    }
}
