/*
 * Builds the dynamic sample login form's shell in code: a stylesheet link and two client
 * functions, a hidden field, and a table with the ID ControlsTable that starts with no rows. Each
 * function copies a date field's value into HiddenField1, then posts back with that date field as
 * the event target and its own argument, ColTextChanged or SubTextChanged.
 */
namespace ASP
{
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// The control class ASP.NET builds for ~/SampleLogin/DynamicUI.ascx, which the sample login page
    /// creates: the markup's control tree (the date scripts, HiddenField1, ControlsTable), built in code.
    /// </summary>
    public class samplelogin_dynamicui_ascx : global::DynamicUI
    {
        public samplelogin_dynamicui_ascx()
        {
            AppRelativeVirtualPath = "~/SampleLogin/DynamicUI.ascx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // The client IDs are written out in full, so they match only while this control has
            // the ID DynamicUI under the naming containers ctl00 and ContentPlaceHolder3, and the
            // date fields keep the IDs SAMPLE@COLDATE and SAMPLE@SUBDATE; otherwise $get returns
            // null.
            Controls.Add(new LiteralControl("<link href=\"../Css/LWCss.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
                "<script type=\"text/javascript\">\r\n" +
                "function CalDueDateOnColDate() {\r\n" +
                "  $get('ctl00_ContentPlaceHolder3_DynamicUI_HiddenField1').value = $get('ctl00_ContentPlaceHolder3_DynamicUI_SAMPLE@COLDATE').value;\r\n" +
                "  __doPostBack('ctl00_ContentPlaceHolder3_DynamicUI_SAMPLE@COLDATE','ColTextChanged');\r\n}\r\n" +
                "function CalDueDateOnSubDate() {\r\n" +
                "  $get('ctl00_ContentPlaceHolder3_DynamicUI_HiddenField1').value = $get('ctl00_ContentPlaceHolder3_DynamicUI_SAMPLE@SUBDATE').value;\r\n" +
                "  __doPostBack('ctl00_ContentPlaceHolder3_DynamicUI_SAMPLE@SUBDATE','SubTextChanged');\r\n}\r\n" +
                "</script>\r\n<div>"));
            // This ID is part of the client ID the scripts look up, so it must not change.
            HiddenField1 = new HiddenField();
            HiddenField1.ID = "HiddenField1";
            Controls.Add(HiddenField1);
            Controls.Add(new LiteralControl("</div>"));
            ControlsTable = new Table();
            ControlsTable.ID = "ControlsTable";
            ControlsTable.CssClass = "TableStyle";
            Controls.Add(ControlsTable);
        }
    }
}
