/*
 * Renders a vertical navigation menu for the signed-in user as raw HTML. Master and child menu
 * rows are loaded per user and session language through the authentication object kept in session,
 * and each master row becomes a block with hover and click script handlers around a nested table
 * of its children. The session values MainMenu and PageName decide which block is drawn expanded
 * and which child item gets the selected style. Fixed markup comes partly from inline literals and
 * partly from spans of the control's string resource, so FrameworkInitialize must set the resource
 * pointer before Render runs. The two child controls built at initialization are rendered by hand
 * near the end of the menu output.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;
using LWPlatform;

public partial class UserControls_VerticalHeader : System.Web.UI.UserControl
{
    /// <summary>
    /// Assigned as the app-relative virtual path in the constructor, so the control reports the
    /// .ascx location as its own.
    /// </summary>
    private const string FilePath = "~/UserControls/VerticalHeader.ascx";

    /// <summary>
    /// Opens one 22px-high child row and leaves an anchor's href attribute open; WriteChildItem
    /// writes the link target straight after it and ChildRowEnd closes the anchor, cell and row.
    /// </summary>
    private const string ChildRowStart = "\r\n                                                                        <tr>\r\n                                                                            <td height=\"22px\" align=\"left\" valign=\"middle\"><a href=\"";
    private const string ChildRowEnd = "</a></td>\r\n                                                                        </tr>\r\n                                                                        ";
    /// <summary>
    /// Closes the preceding LMenuHover('name call and its attribute, then opens LMenuOut(' so the
    /// menu name can follow directly.
    /// </summary>
    private const string MouseOutStart = "');\" onmouseout=\"LMenuOut('";
    /// <summary>
    /// Same pattern as MouseOutStart for the click handler. The call is left open so the writer can
    /// append the menu name, a comma and the child height as MenuClicked's second argument.
    /// </summary>
    private const string ClickStart = "');\" onclick=\"MenuClicked('";

    /// <summary>
    /// Created in BuildControls but never rendered by the base class, because Render is overridden;
    /// ConstructMenu writes it in place inside the menu markup.
    /// </summary>
    protected Literal Literal1;
    protected HtmlAnchor A1;

    /// <summary>
    /// Only sets the virtual path; the child controls are built later in FrameworkInitialize.
    /// </summary>
    public UserControls_VerticalHeader()
    {
        AppRelativeVirtualPath = FilePath;
    }

    /// <summary>
    /// Order matters: the resource pointer set here is what every WriteUTF8ResourceString call in
    /// ConstructMenu reads from, and BuildControls must run before Render renders Literal1 and A1
    /// by hand.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        SetStringResourcePointer(ReadStringResource(), 0);
        BuildControls();
    }

    /// <summary>
    /// Builds the static help entries. The anchor carries only a client-side onclick that opens a
    /// popup and holds its label as a literal child.
    /// </summary>
    private void BuildControls()
    {
        Literal1 = new Literal();
        Literal1.ID = "Literal1";
        Literal1.Text = "Contents and Index";
        Controls.Add(Literal1);

        A1 = new HtmlAnchor();
        A1.ID = "A1";
        A1.Attributes["onclick"] = "OpenPopup('../LWPages/AboutHelp.aspx', 250, 525, false, null, false);";
        A1.Controls.Add(new LiteralControl("\r\n                                                                            <span class='LMMenuItemReg'>About PRILETOR</span>"));
        Controls.Add(A1);
    }

    /// <summary>
    /// Does not call base.Render, so the child controls added in BuildControls appear only where
    /// ConstructMenu renders them explicitly. If ConstructMenu fails early, they are not written at
    /// all.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        writer.Write("\r\n<link href=\"../Css/GalleVan.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n\r\n");
        writer.Write("\r\n\r\n<table cellspacing=\"0\" cellpadding=\"0\" align=\"center\" width=\"179px\" border=\"0\">\r\n    <tr>\r\n        <td width=\"179px\" height=\"29px\" valign=\"top\"></td>\r\n    </tr>\r\n    ");
        // Writes every master block and the trailing help section between the table's opening row
        // and its closing tag.
        ConstructMenu(writer);
        writer.Write("\r\n                                </table>\r\n\r\n                                ");
    }

    /// <summary>
    /// Reads session state, loads the menu tables and writes markup directly to the writer. Any
    /// exception is handed to the catch block, so output may stop partway through the table.
    /// </summary>
    private void ConstructMenu(HtmlTextWriter writer)
    {
        WebAuthentication authenticateObject;
        Database database;
        try
        {
            // With no user name in session, nothing is loaded and the browser is sent to the login
            // page.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // The authentication object in session supplies both the database connection and
                // the user ID that the menu queries are filtered by.
                authenticateObject = (WebAuthentication)Session["authenticateObject"];
                database = authenticateObject.CreateDatabase();
                DataSet menuData = new DataSet();
                SampleDialogueClass dialogue = new SampleDialogueClass(database);
                // Master rows must be added before child rows, because the tables are then renamed
                // by position: index 0 becomes MenuMasterList and index 1 becomes MenuChildList.
                menuData.Tables.Add(dialogue.LoadMasterMenuList(authenticateObject.UserID, Convert.ToString(Session["SelLanguage"])));
                menuData.Tables.Add(dialogue.LoadChildMenuList(authenticateObject.UserID, Convert.ToString(Session["SelLanguage"])));
                menuData.Tables[0].TableName = "MenuMasterList";
                menuData.Tables[1].TableName = "MenuChildList";
                new DataRelation("MenuRel", menuData.Tables["MenuMasterList"].Columns["Name"], menuData.Tables["MenuChildList"].Columns["PARENTNAME"], false);

                DataTable masterList = menuData.Tables["MenuMasterList"];
                DataTable childList = menuData.Tables["MenuChildList"];

                for (int masterIndex = 0; masterIndex < masterList.Rows.Count; masterIndex++)
                {
                    DataRow masterRow = masterList.Rows[masterIndex];
                    string menuName = masterRow["Name"].ToString();
                    string actMenuName = masterRow["ACTMENUNAME"].ToString();
                    // Children are matched to their master by PARENTNAME. Single quotes are
                    // doubled for the filter syntax, so a name like Bob's becomes
                    // PARENTNAME='Bob''s'.
                    DataRow[] childRows = childList.Select("PARENTNAME='" + menuName.Replace("'", "''") + "'");
                    // Each child row is 22px high, so 4 children give 88. The value is passed to
                    // MenuClicked and, for the expanded block, used as the expansion div's height.
                    int childHeight = childRows.Length * 22;

                    // Three cases follow. If MainMenu is set and matches this row's ACTMENUNAME,
                    // the block is expanded. If it is set but does not match, the block is
                    // collapsed. If it is unset, the block is collapsed using a separate set of
                    // resource spans.
                    if (Session["MainMenu"] != null)
                    {
                        // The comparison ignores case and surrounding spaces on both sides, so "
                        // reports" matches "REPORTS".
                        if (actMenuName.Trim().ToUpper() == Session["MainMenu"].ToString().Trim().ToUpper())
                        {
                            writer.Write("\r\n    <tr>\r\n        <td height=\"30px\" valign=\"top\" id=\"");
                            writer.Write(menuName);
                            writer.Write("MainTd\" class=\"LMMainTdHov\">\r\n            <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                <tr>\r\n                    <td valign=\"top\" height=\"30px\" width=\"30px\">\r\n                        <div class=\"LMIconDiv\" onmouseover=\"LMenuHover('");
                            writer.Write(menuName);
                            writer.Write(MouseOutStart);
                            writer.Write(menuName);
                            writer.Write(ClickStart);
                            writer.Write(menuName);
                            writer.Write("',");
                            writer.Write(childHeight);
                            // Each resource span is given by an offset and a length in bytes. The
                            // offsets chain, so each span starts where the previous one ended:
                            // 0+316 gives 316, 316+312 gives 628, and so on through the whole
                            // method.
                            WriteUTF8ResourceString(writer, 0, 316, true);
                            writer.Write(actMenuName);
                            WriteUTF8ResourceString(writer, 316, 312, true);
                            writer.Write(menuName);
                            writer.Write(MouseOutStart);
                            writer.Write(menuName);
                            writer.Write(ClickStart);
                            writer.Write(menuName);
                            writer.Write("',");
                            writer.Write(childHeight);
                            WriteUTF8ResourceString(writer, 628, 498, true);
                            writer.Write(menuName);
                            // Only the expanded block writes its title in bold.
                            writer.Write("LMMainLinkName\" style=\"font-weight: bold;\" class=\"LMMainLinkNameReg\">");
                            writer.Write(menuName);
                            writer.Write("</div>\r\n                                    </td>\r\n                                    <td align=\"left\" valign=\"middle\">\r\n                                        <img alt=\"\" id=\"");
                            writer.Write(menuName);
                            writer.Write("PlusIcon\" src=\"../Images/Icon_Plus.gif\" width=\"13\" height=\"13\" style=\"display: none;\" /><img alt=\"\" id=\"");
                            writer.Write(menuName);
                            WriteUTF8ResourceString(writer, 1126, 269, true);
                            writer.Write(menuName);
                            // In the expanded case the div is shown with an explicit height of
                            // childHeight pixels and the plus icon is hidden. The collapsed
                            // branches do the reverse.
                            writer.Write("LMRightRowDivExpansion\" style=\"height: ");
                            writer.Write(childHeight);
                            writer.Write("px; display: block;\">\r\n                            ");
                        }
                        else
                        {
                            // Collapsed block for a session that has a MainMenu that does not
                            // match this row.
                            writer.Write("\r\n                        <tr>\r\n                            <td height=\"30px\" valign=\"top\" id=\"");
                            writer.Write(menuName);
                            WriteUTF8ResourceString(writer, 1395, 334, true);
                            writer.Write(menuName);
                            writer.Write(MouseOutStart);
                            writer.Write(menuName);
                            writer.Write(ClickStart);
                            writer.Write(menuName);
                            writer.Write("',");
                            writer.Write(childHeight);
                            WriteUTF8ResourceString(writer, 1729, 396, true);
                            writer.Write(actMenuName);
                            WriteUTF8ResourceString(writer, 2125, 432, true);
                            writer.Write(menuName);
                            writer.Write(MouseOutStart);
                            writer.Write(menuName);
                            writer.Write(ClickStart);
                            writer.Write(menuName);
                            writer.Write("',");
                            writer.Write(childHeight);
                            WriteUTF8ResourceString(writer, 2557, 658, true);
                            writer.Write(menuName);
                            writer.Write("LMMainLinkName\" class=\"LMMainLinkNameReg\">");
                            writer.Write(menuName);
                            writer.Write("</div>\r\n                                                        </td>\r\n                                                        <td align=\"left\" valign=\"middle\">\r\n                                                            <img alt=\"\" id=\"");
                            writer.Write(menuName);
                            writer.Write("PlusIcon\" src=\"../Images/Icon_Plus.gif\" width=\"13\" height=\"13\" /><img alt=\"\" id=\"");
                            writer.Write(menuName);
                            WriteUTF8ResourceString(writer, 3215, 348, true);
                            writer.Write(menuName);
                            writer.Write("LMRightRowDivExpansion\" style=\"display: none;\">\r\n                                                ");
                        }
                    }
                    else
                    {
                        // Fallback used when no MainMenu is stored in session. Every block is
                        // drawn collapsed.
                        writer.Write("\r\n                                            <tr>\r\n                                                <td height=\"30px\" valign=\"top\" id=\"");
                        writer.Write(menuName);
                        WriteUTF8ResourceString(writer, 3563, 503, true);
                        writer.Write(menuName);
                        writer.Write(MouseOutStart);
                        writer.Write(menuName);
                        writer.Write(ClickStart);
                        writer.Write(menuName);
                        writer.Write("',");
                        writer.Write(childHeight);
                        WriteUTF8ResourceString(writer, 4066, 476, true);
                        writer.Write(actMenuName);
                        WriteUTF8ResourceString(writer, 4542, 552, true);
                        writer.Write(menuName);
                        writer.Write(MouseOutStart);
                        writer.Write(menuName);
                        writer.Write(ClickStart);
                        writer.Write(menuName);
                        writer.Write("',");
                        writer.Write(childHeight);
                        WriteUTF8ResourceString(writer, 5094, 818, true);
                        writer.Write(menuName);
                        writer.Write("LMMainLinkName\" class=\"LMMainLinkNameReg\">");
                        writer.Write(menuName);
                        WriteUTF8ResourceString(writer, 5912, 298, true);
                        writer.Write(menuName);
                        writer.Write("PlusIcon\" src=\"../Images/Icon_Plus.gif\" width=\"13\" height=\"13\" /><img alt=\"\" id=\"");
                        writer.Write(menuName);
                        WriteUTF8ResourceString(writer, 6210, 428, true);
                        writer.Write(menuName);
                        writer.Write("LMRightRowDivExpansion\" style=\"display: none;\">\r\n                                                                    ");
                    }

                    // Each branch above leaves the expansion div open, so the nested child table
                    // is written inside it here.
                    writer.Write("\r\n\r\n                                                                    <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"margin-left: 3px;\">\r\n                                                                        ");

                    for (int childIndex = 0; childIndex < childRows.Length; childIndex++)
                    {
                        DataRow childRow = childRows[childIndex];
                        // A child is marked selected only when both PageName and MainMenu are
                        // present, its own ACTMENUNAME matches PageName, and its parent matches
                        // MainMenu. Comparisons are trimmed and case-insensitive. The same page
                        // under another master stays regular.
                        if (Session["PageName"] != null
                            && Session["MainMenu"] != null
                            && childRow["ACTMENUNAME"].ToString().Trim().ToUpper() == Session["PageName"].ToString().Trim().ToUpper()
                            && actMenuName.Trim().ToUpper() == Session["MainMenu"].ToString().Trim().ToUpper())
                        {
                            WriteChildItem(writer, childRow, "LMMenuItemSel");
                        }
                        else
                        {
                            WriteChildItem(writer, childRow, "LMMenuItemReg");
                        }
                    }

                    // Closes the child table, the expansion div and the master block's row opened
                    // by the branch above.
                    WriteUTF8ResourceString(writer, 6638, 649, true);
                }

                // After all master blocks, the fixed help section is written with the two prebuilt
                // controls rendered between resource spans. This part runs only on the signed-in
                // path.
                WriteUTF8ResourceString(writer, 7287, 3612, true);
                Literal1.RenderControl(writer);
                WriteUTF8ResourceString(writer, 10899, 407, true);
                writer.Write("\r\n                                                                        ");
                A1.RenderControl(writer);
                WriteUTF8ResourceString(writer, 11306, 739, true);
            }
        }
        catch (Exception ex)
        {
            // The session is checked again because it may have been lost while the menu was
            // rendering. Otherwise the exception is passed to WebExceptionHandler with a fresh
            // database from the session's authentication object.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                authenticateObject = (WebAuthentication)Session["authenticateObject"];
                database = authenticateObject.CreateDatabase();
                new WebExceptionHandler(ex, database, "LWWebTop", "", "", authenticateObject);
            }
        }
    }

    /// <summary>
    /// Writes one child link row. The href is COMMANDLINE trimmed and upper-cased, the title is
    /// TOOLTIPTEXT trimmed, and the visible text is Name unchanged.
    /// </summary>
    private static void WriteChildItem(HtmlTextWriter writer, DataRow childRow, string cssClass)
    {
        writer.Write(ChildRowStart);
        writer.Write(childRow["COMMANDLINE"].ToString().Trim().ToUpper());
        // cssClass is either LMMenuItemSel or LMMenuItemReg, as chosen by ConstructMenu.
        writer.Write("\" class=\"" + cssClass + "\" title=\"");
        writer.Write(childRow["TOOLTIPTEXT"].ToString().Trim());
        writer.Write("\">");
        writer.Write(childRow["Name"].ToString());
        writer.Write(ChildRowEnd);
    }
}
