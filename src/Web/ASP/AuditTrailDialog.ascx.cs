/*
 * Builds the control tree for an audit-trail dialog user control. It starts with a literal holding
 * a stylesheet link, a key-handling script and a style rule, then adds an update panel whose
 * template holds a modal popup panel and the extender that shows it. FrameworkInitialize calls the
 * tree builder, which calls one builder per control in markup order. Each builder creates its
 * control, stores named ones in inherited fields, sets properties and wires events to inherited
 * handlers. It then passes the control to a trace hook that does nothing unless a helper method
 * was found by reflection.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    using System.Data.SqlClient;
    
    using Microsoft.Practices.EnterpriseLibrary.Data;
    
    using System.Data.SqlTypes;
    using System.Data.Common;
    
    using System.Security.Cryptography;
    
    
    /// <summary>
    /// Page class for the audit-trail dialog user control; it builds the control tree from the
    /// markup and hooks events to handlers defined in the base class.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class resultsentry_usercontrols_audittraildialog_ascx : global::ResultsEntry_UserControls_AuditTrailDialog {
        
        /// <summary>
        /// Set on first construction and not read again in this class.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Runs once per instance and only sets the virtual path and the static flag; no child
        /// control exists until FrameworkInitialize builds the tree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public resultsentry_usercontrols_audittraildialog_ascx() {
            // Paths to resources are resolved relative to this virtual path.
            this.AppRelativeVirtualPath = "~/ResultsEntry/UserControls/AuditTrailDialog.ascx";
            // The check and the set take no lock, but the flag only ever moves from false to true,
            // so two instances built at the same moment leave it in the same state.
            if ((global::ASP.resultsentry_usercontrols_audittraildialog_ascx.@__initialized == false)) {
                global::ASP.resultsentry_usercontrols_audittraildialog_ascx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the first child of the user control itself, outside the update panel. Its
        /// stylesheet link, its Enter-key script function and the .style1 rule are therefore
        /// rendered with the full page and are not redrawn by asynchronous postbacks of the update
        /// panel, so the script function stays defined after a partial update.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            // The client script looks up the OK button by a hard-coded client ID, which is only
            // right while the control sits at that place in the page hierarchy; under a different
            // container or instance ID the lookup returns null and the script fails.
            @__ctrl = new global::System.Web.UI.LiteralControl(
@"

<link href=""../../Css/GalleVan.css"" rel=""Stylesheet"" type=""text/css"" />

<script language=""javascript"" type=""text/javascript"">

    function fireokbuttoneven(gettestbox, e) {
        if (e.keyCode == 13) {
            document.getElementById('ctl00_ContentPlaceHolder3_AuditTrailDialogWindow_btnOk').focus();
        }
    }
</script>

<style type=""text/css"">
    .style1
    {
        width: 445px;
    }
</style>
");
            // Trace data gives the control, then the start offset and length of its markup, then
            // whether it is a literal; for example, 347 and 439 mark the span of the leading
            // literal.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        347,
                        439,
                        true};
            // Each builder that returns a control ends with this call, after every property and
            // child is in place, so the trace sees the finished control and not a partly built
            // one.
            this.__PageInspector_SetTraceData(__parameters);
            // The caller adds the returned literal to the user control's own child list; this
            // builder does not add it anywhere.
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up a tracing helper by type name without throwing; when that assembly is not
        /// loaded, this returns null and tracing is skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
           // The name is assembly-qualified, so the lookup can try to load the named assembly by
           // its full identity instead of searching only the assemblies already loaded. Name,
           // culture and public key token must all match for a non-null result.
           Type TraceHelpers = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
           // GetMethod by name alone returns null when no public method has that name and throws
           // an ambiguous-match exception when there is more than one overload, so the helper must
           // have a single public method of that name for tracing to work.
           if (TraceHelpers != null)
               return TraceHelpers.GetMethod(helperName);
           // A null result leaves the static method field null for the rest of the app domain, and
           // every later trace call then returns at once without doing any work.
           return null;
        }

        /// <summary>
        /// Does nothing when the helper was not found, so the control works the same with tracing
        /// unavailable.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            // Invoke gets a null target, which works only for a static method. The parameters
            // array is passed as the argument list, so the five elements each builder supplies
            // must match the helper's parameter count and types or Invoke throws.
            if (__PageInspector_SetTraceDataMethod != null)
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
        }

        /// <summary>
        /// Whitespace that opens the update panel's content template. Each direct child of that
        /// template gets this user control as its TemplateControl, while controls nested deeper in
        /// the popup do not set it in their builders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n        ");
            @__ctrl.TemplateControl = this;
            // The span here starts at offset 859 and is 10 characters long, which matches the
            // literal's text: a two-character line break plus eight spaces. It ends at 869, where
            // the popup panel's span begins.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        859,
                        10,
                        true};
            // Same trace step as in the other builders; with no helper found it returns at once.
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace that comes first inside the popup panel, ahead of the hidden target button;
        /// its 14 characters are a line break plus twelve spaces.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n            ");
            // The span 980 plus 14 ends at 994, exactly where the hidden target button's span
            // starts, so the literal and the button tile the markup with no gap.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        980,
                        14,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the button that the modal popup extender names as its target. It has to stay a
        /// server control with this ID inside the same container as the extender, or the extender
        /// cannot resolve it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlhiddenTargetControlForModalPopup() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            // The inherited field is assigned before any other setup, so base-class code can reach
            // the button through the field. Every builder for a named control follows the same
            // order.
            this.hiddenTargetControlForModalPopup = @__ctrl;
            // ApplyStyleSheetSkin applies the page's style-sheet theme first. Properties set on
            // the following lines then override any values the skin gave, so a theme cannot change
            // the ID, size or handlers set here.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "hiddenTargetControlForModalPopup";
            // The hidden button is rendered but never visible; it exists only as the popup's
            // target control.
            @__ctrl.Attributes.Add("Style", "display: none");
            // The last element is false for server controls and true for literals. The span 994
            // plus 89 ends at 1083, where the next literal starts.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        994,
                        89,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the hidden button and the drag handle; its 16 characters are two line
        /// breaks plus twelve spaces.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n\r\n            ");
            // The span 1083 plus 16 ends at 1099, the start offset of the drag handle panel.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        1083,
                        16,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace that is the drag handle's only child, so the handle carries no text or
        /// controls of its own in the markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n            ");
            // This literal starts at 1243, inside the handle's span from 1099 to 1269, so the 144
            // characters before it belong to the handle's own opening tag.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        1243,
                        14,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the grey strip that the modal popup extender uses as the drag handle. It is a
        /// plain Panel with no events, and the extender supplies the dragging behaviour on the
        /// client.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlAuditTrailDialogDragHandle() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.AuditTrailDialogDragHandle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "AuditTrailDialogDragHandle";
            // The style is set as a raw attribute string, not through the strongly typed style
            // properties, so its colours and border are written as given.
            @__ctrl.Attributes.Add("Style", "cursor: move; background-color: #DDDDDD; border: solid 1px Gray; color: Black");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control7();
            // Children are added through IParserAccessor.AddParsedSubObject, the same route the
            // markup parser takes, so the Panel gets them as ordinary child controls in call
            // order.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        1099,
                        170,
                        false};
            // The span 1099 plus 170 ends at 1269, where the literal that opens the dialog's table
            // starts.
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the AuditTrailDiv wrapper and the outer table, 200 pixels high, then stops inside
        /// a bold, centred cell so that the title label is placed next.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
@"

            <div id=""AuditTrailDiv"">
                <table border=""0"" style=""height: 200px; width: 100%; background-color: #eceded; text-align: left"">
                    <tr>
                        <td colspan=""2"" align=""center"">
                            <b>
                                ");
            // The span 1269 plus 306 ends at 1575, where the title label's span starts.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        1269,
                        306,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the dialog's title label; it shows its markup text until code sets Text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblTitle() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblTitle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblTitle";
            // The markup gives a fixed default title. Changing it here changes only what shows
            // before any run-time assignment.
            @__ctrl.Text = "AuditTrail Dialog";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        1575,
                        77,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the bold title cell and its row, then opens a two-column cell holding a nested
        /// table whose single cell will contain both component panels.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"</b>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td colspan=\"2\">\r\n                            <table style=\"height: 100%; width: 100%; background-color: #eceded; text-align: left\" cellspacing=\"0\" cellpadding=\"0\">\r\n                                <tr>\r\n                                    <td>\r\n                                        ");
            // The span 1652 plus 400 ends at 2052, where the single-component panel's span begins.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        1652,
                        400,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The first child of the single-component panel opens a bordered table. Because the table
        /// sits inside the panel, it renders only while the panel is visible.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                            <table border=\"1\" style=\"height: 100%; width: 100%; background-color: #eceded; text-align: left\">\r\n                                                <tr>\r\n                                                    <td>\r\n               " +
"                                         ");
            // The span 2102 plus 313 ends at 2415, where the object-type caption label starts; the
            // 50 characters between 2052 and 2102 belong to the panel's opening tag.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        2102,
                        313,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption cell for the first row; the value label built just after it fills the
        /// neighbouring cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblObjectType() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblObjectType = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblObjectType";
            @__ctrl.Text = "Object Type";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        2415,
                        76,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes a caption cell and opens the value cell. The same 175-character literal recurs
        /// before each value label, with spans starting at 2491, 3109, 3723 and 4332.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                    </td>\r\n                                                    <td>\r\n             " +
"                                           ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        2491,
                        175,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Value cell for the object type; it shows its markup text until code assigns Text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblObjectTypeValue() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblObjectTypeValue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblObjectTypeValue";
            @__ctrl.Text = "Object Type Value";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        2666,
                        87,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Ends one row and opens the caption cell of the next. This 284-character literal recurs
        /// three times, with spans at 2753, 3367 and 3976.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                    </td>\r\n                                                </tr>\r\n    " +
"                                            <tr>\r\n                                                    <td>\r\n                " +
"                                        ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        2753,
                        284,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the object ID row. Its span, 3037 plus 72, ends at 3109, where the following
        /// cell-switch literal starts.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblObjectID() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblObjectID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblObjectID";
            @__ctrl.Text = "Object ID";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        3037,
                        72,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                    </td>\r\n                                                    <td>\r\n             " +
"                                           ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        3109,
                        175,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Value label for the object ID; it shows its markup text until code assigns Text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblObjectIDValue() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblObjectIDValue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblObjectIDValue";
            @__ctrl.Text = "Object ID Value";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        3284,
                        83,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                    </td>\r\n                                                </tr>\r\n    " +
"                                            <tr>\r\n                                                    <td>\r\n                " +
"                                        ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        3367,
                        284,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the old-value row. Its text is the same as the value label's default, so
        /// until the value is assigned both cells of this row read the same words.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblOldValue() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblOldValue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblOldValue";
            @__ctrl.Text = "Old Value";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        3651,
                        72,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                    </td>\r\n                                                    <td>\r\n             " +
"                                           ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        3723,
                        175,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Holds the old value. Its markup text matches the caption beside it, so an unassigned
        /// value looks like a repeated caption, not an empty cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblResultOldValue() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblResultOldValue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblResultOldValue";
            @__ctrl.Text = "Old Value";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        3898,
                        78,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                    </td>\r\n                                                </tr>\r\n    " +
"                                            <tr>\r\n                                                    <td>\r\n                " +
"                                        ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        3976,
                        284,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the new-value row. Like the old-value row, its text matches the default of
        /// the value label next to it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblNewValue() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblNewValue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblNewValue";
            @__ctrl.Text = "New Value";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        4260,
                        72,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                    </td>\r\n                                                    <td>\r\n             " +
"                                           ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        4332,
                        175,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Holds the new value and has the same default as its caption; its span, 4507 plus 78,
        /// ends at 4585, where the table-closing literal starts.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblResultNewValue() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblResultNewValue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblResultNewValue";
            @__ctrl.Text = "New Value";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        4507,
                        78,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the last row and the bordered table inside the single-component panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                    </td>\r\n                                                </tr>\r\n    " +
"                                        </table>\r\n                                        ");
            // The span 4585 plus 210 ends at 4795. The panel ends at 4807, so 12 characters of the
            // panel's markup follow its last child.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        4585,
                        210,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Holds a two-column table of label and value pairs for the object type, the object ID,
        /// and the old and new values, for one changed item.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlSingleComponent() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlSingleComponent = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "PnlSingleComponent";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control10();
            // One parser accessor is fetched and reused for all seventeen children, which
            // alternate strictly: nine literals and eight labels, with a literal first and last so
            // the table markup wraps every label.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControllblObjectType();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Label @__ctrl4;
            @__ctrl4 = this.@__BuildControllblObjectTypeValue();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControllblObjectID();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Label @__ctrl8;
            @__ctrl8 = this.@__BuildControllblObjectIDValue();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.Label @__ctrl10;
            @__ctrl10 = this.@__BuildControllblOldValue();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.LiteralControl @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.Label @__ctrl12;
            @__ctrl12 = this.@__BuildControllblResultOldValue();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.Label @__ctrl14;
            @__ctrl14 = this.@__BuildControllblNewValue();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.LiteralControl @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.Label @__ctrl16;
            @__ctrl16 = this.@__BuildControllblResultNewValue();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.LiteralControl @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl17);
            // The panel's span, 2052 plus 2755, ends at 4807, the start of the whitespace literal
            // that separates the two component panels.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        2052,
                        2755,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the single-component and multi-component panels; it renders whichever
        /// panel is visible.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n\r\n                                        ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        4807,
                        44,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// First child of the multi-component panel: it opens a borderless table and a cell for the
        /// panel's content.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control20() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                            <table style=\"background-color: #eceded; text-align: left\" cellspacing=\"0\" cellpadding=\"0\">\r\n        " +
"                                        <tr>\r\n                                                    <td>\r\n                " +
"                                        ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        4916,
                        307,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace inside the multi-component panel's table cell; no server control sits beside
        /// it in this builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control21() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                        ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        5262,
                        58,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the cell and the table opened by the first literal of the multi-component panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                                    </td>\r\n                                                </tr>\r\n    " +
"                                        </table>\r\n                                        ");
            // This literal's span starts at 10945 and runs 210 characters to 11155, still inside
            // the panel's span, which ends at 11167.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        10945,
                        210,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Holds the layout for several changed items; it carries only literal markup, so anything
        /// shown in it is added at run time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlMultiComponent() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlMultiComponent = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "PnlMultiComponent";
            // The multi-component panel starts hidden, and the single-component panel starts
            // visible; code-behind decides which one to show.
            @__ctrl.Visible = false;
            // The three literals become the panel's children in this order: table opening, inner
            // whitespace, table closing.
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control20();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control21();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl3);
            // While Visible stays false, the panel and all three literals render nothing at all,
            // not even hidden markup.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        4851,
                        6316,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the nested tables that held the two panels and opens the reason row's caption
        /// cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control23() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n           " +
"             </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n         " +
"                   ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        11167,
                        264,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the reason row; it sits in the left cell, while the drop-down, text box,
        /// validator and callout share the right cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblReason() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblReason = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblReason";
            @__ctrl.Text = "Reason";
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        11431,
                        67,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the caption cell and opens the cell that holds every reason input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control24() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                        </td>\r\n                        <td>\r\n                            ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        11498,
                        91,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// No items are added in this builder, so the drop-down list is empty unless it is filled
        /// at run time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlcmbReason() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.cmbReason = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "cmbReason";
            // At 269 pixels the drop-down lines up with the reason box below it.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(269D, System.Web.UI.WebControls.UnitType.Pixel);
            // Every change of selection posts back at once, through the update panel, to run the
            // selection-changed handler.
            @__ctrl.AutoPostBack = true;
            // The selection-changed handler is inherited and must stay accessible here. A
            // DropDownList does not cause validation by default, so these postbacks run without
            // checking the reason box.
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.cmbReason_SelectedIndexChanged);
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        11589,
                        157,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the drop-down and the text box; both share one table cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control25() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                            ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        11746,
                        30,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Free-text box for the reason. It is the only control the required-field validator
        /// checks.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtReason() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtReason = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtReason";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(269D, System.Web.UI.WebControls.UnitType.Pixel);
            // The reason text is capped at 50 characters on the client; the server receives
            // whatever the browser posts.
            @__ctrl.MaxLength = 50;
            // Pressing Enter in the reason box runs the client handler, which moves focus to the
            // OK button.
            @__ctrl.Attributes.Add("onkeydown", "fireokbuttoneven(this,event)");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        11776,
                        127,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the text box and its validator.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control26() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                            ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        11903,
                        30,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The validator and the OK button both leave ValidationGroup at its default, so they share
        /// the default group with any other validator on the page, and any such validator that
        /// fails also blocks OK.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlRFReasonValidator() {
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RequiredFieldValidator();
            this.RFReasonValidator = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "RFReasonValidator";
            // The 120-pixel width shapes the validator's own span. That span stays hidden because
            // of the Display setting below.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(120D, System.Web.UI.WebControls.UnitType.Pixel);
            // Display None keeps the validator's message out of the layout; the callout extender
            // shows it in its place.
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            // The validator checks only the free-text reason box, so picking a value in the
            // drop-down alone does not satisfy it.
            @__ctrl.ControlToValidate = "txtReason";
            // With no Text property set, the validator uses this ErrorMessage as its message, so
            // this string is what the callout shows.
            @__ctrl.ErrorMessage = "Please, Enter Reson";
            // The inline style is added as a plain attribute; it does not change which control is
            // validated or when.
            @__ctrl.Attributes.Add("Style", "text-align: left; position: static;");
            // When validation fails, focus moves to the reason box.
            @__ctrl.SetFocusOnError = true;
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        11933,
                        256,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the validator and the callout extender.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control27() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                            ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        12189,
                        30,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the callout extender that shows the validator's message next to the reason box
        /// when the check fails on the client.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::AjaxControlToolkit.ValidatorCalloutExtender @__BuildControlValidatorReason() {
            AjaxControlToolkit.ValidatorCalloutExtender @__ctrl;
            @__ctrl = new global::AjaxControlToolkit.ValidatorCalloutExtender();
            this.ValidatorReason = @__ctrl;
            ((System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.Control)(@__ctrl)).ID = "ValidatorReason";
            // The callout attaches to the required-field validator by its ID, so both IDs must
            // change together.
            @__ctrl.TargetControlID = "RFReasonValidator";
            // The span 12219 plus 135 ends at 12354, where the literal that opens the button row
            // starts.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        12219,
                        135,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the reason row and opens a centred row holding a small table with the OK button,
        /// a spacer cell and the Cancel button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control28() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                " +
"        <td colspan=\"2\" align=\"center\">\r\n                            <table>\r\n                        " +
"        <tr align=\"center\">\r\n                                    <td>\r\n                                        " +
"");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        12354,
                        315,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the OK image button. It sets no ValidationGroup, so it validates the default
        /// group when clicked.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlbtnOk() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
            this.btnOk = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnOk";
            @__ctrl.Attributes.Add("alt", "OK");
            // OK and Cancel share the same 89 by 32 pixel size, so the two buttons line up in the
            // centred row.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);
            // The border attribute is rendered on the image element as given.
            @__ctrl.Attributes.Add("border", "0");
            @__ctrl.Attributes.Add("Style", "cursor: pointer;");
            // OK keeps the default CausesValidation, so its click handler runs only after the
            // reason check passes on the client.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.OkButton_Click);
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        12669,
                        154,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the OK cell and adds a non-breaking-space cell as a gap before the Cancel cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control29() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                    </td>\r\n                                    <td>&nbsp;</td>\r\n                                    <td>\r\n                                        ");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        12823,
                        180,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Cancel image button. It shares the OK button's size and attributes but sets
        /// CausesValidation to false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlCancelButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
            this.CancelButton = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "CancelButton";
            @__ctrl.Attributes.Add("alt", "Cancel");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Attributes.Add("border", "0");
            // Cancel skips validation, so the dialog can be dismissed with an empty reason,
            // whereas OK validates first.
            @__ctrl.CausesValidation = false;
            @__ctrl.Attributes.Add("Style", "cursor: pointer;");
            // The cancel handler is inherited, just as the OK and drop-down handlers are, so each
            // must stay accessible to this class for these lines to compile.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.CancelButton_Click);
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        13003,
                        194,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the button table, the outer table and the AuditTrailDiv wrapper that the title
        /// literal opened.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control30() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        </td>\r\n                    </tr>\r\n            </table>\r\n            </div> \r\n                   \r\n        ");
            // The span 13197 plus 252 ends at 13449, the last child's end inside the popup panel's
            // span.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        13197,
                        252,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the dialog body in order: hidden target button, drag handle, title, the single
        /// and multi panels, reason row with validator and callout, then the OK and Cancel buttons.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlAuditTrailDialogPopup() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.AuditTrailDialogPopup = @__ctrl;
            // The popup is a direct child of the update panel's template, so it is tied to this
            // user control here; its own children are not.
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "AuditTrailDialogPopup";
            // The panel starts with display: none so the dialog does not flash on the page before
            // the modal popup script hides it and takes over showing it.
            @__ctrl.Attributes.Add("Style", "display: none");
            // The modalPopup class styles the dialog box itself, while the extender's background
            // class styles the overlay.
            @__ctrl.CssClass = "modalPopup";
            // The popup is 350 pixels wide, while the inline style sets the wider .style1 class at
            // 445 pixels.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(350D, System.Web.UI.WebControls.UnitType.Pixel);
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control5();
            // Twenty-five children go in, in markup order; the order decides render order, so
            // moving a builder call moves that control on screen.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Button @__ctrl2;
            @__ctrl2 = this.@__BuildControlhiddenTargetControlForModalPopup();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Panel @__ctrl4;
            @__ctrl4 = this.@__BuildControlAuditTrailDialogDragHandle();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControllblTitle();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Panel @__ctrl8;
            @__ctrl8 = this.@__BuildControlPnlSingleComponent();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.Panel @__ctrl10;
            @__ctrl10 = this.@__BuildControlPnlMultiComponent();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.LiteralControl @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.Label @__ctrl12;
            @__ctrl12 = this.@__BuildControllblReason();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.DropDownList @__ctrl14;
            @__ctrl14 = this.@__BuildControlcmbReason();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.LiteralControl @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.TextBox @__ctrl16;
            @__ctrl16 = this.@__BuildControltxtReason();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.LiteralControl @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control26();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl18;
            @__ctrl18 = this.@__BuildControlRFReasonValidator();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.LiteralControl @__ctrl19;
            @__ctrl19 = this.@__BuildControl__control27();
            @__parser.AddParsedSubObject(@__ctrl19);
            AjaxControlToolkit.ValidatorCalloutExtender @__ctrl20;
            @__ctrl20 = this.@__BuildControlValidatorReason();
            @__parser.AddParsedSubObject(@__ctrl20);
            System.Web.UI.LiteralControl @__ctrl21;
            @__ctrl21 = this.@__BuildControl__control28();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.WebControls.ImageButton @__ctrl22;
            @__ctrl22 = this.@__BuildControlbtnOk();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.LiteralControl @__ctrl23;
            @__ctrl23 = this.@__BuildControl__control29();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.WebControls.ImageButton @__ctrl24;
            @__ctrl24 = this.@__BuildControlCancelButton();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.LiteralControl @__ctrl25;
            @__ctrl25 = this.@__BuildControl__control30();
            @__parser.AddParsedSubObject(@__ctrl25);
            // The panel's span, 869 plus 12592, ends at 13461, where the whitespace literal before
            // the extender starts.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        869,
                        12592,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the popup panel and its extender inside the update panel's template.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control31() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n        ");
            @__ctrl.TemplateControl = this;
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        13461,
                        10,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::AjaxControlToolkit.ModalPopupExtender @__BuildControlAuditTrailModalPopup() {
            AjaxControlToolkit.ModalPopupExtender @__ctrl;
            @__ctrl = new global::AjaxControlToolkit.ModalPopupExtender();
            // The extender is stored in an inherited field, so code can reach it through that
            // field.
            this.AuditTrailModalPopup = @__ctrl;
            ((System.Web.UI.Control)(@__ctrl)).TemplateControl = this;
            ((System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.Control)(@__ctrl)).ID = "AuditTrailModalPopup";
            // Client script finds the popup by this behavior ID, for example to call show or hide,
            // so renaming it breaks any script that looks the extender up by the old name.
            @__ctrl.BehaviorID = "AuditTrailModalPopupBehavior";
            // The popup opens only when this target is clicked, and that target is a button hidden
            // with display: none, so the dialog never opens from a user click and has to be shown
            // from code or from client script through the behavior ID.
            @__ctrl.TargetControlID = "hiddenTargetControlForModalPopup";
            // The popup ID has to match the panel ID set in the panel builder, because the
            // extender resolves it by ID inside the same naming container; if the two drift apart,
            // the extender cannot find its popup.
            @__ctrl.PopupControlID = "AuditTrailDialogPopup";
            // The overlay styled by this class covers the page behind the dialog and blocks clicks
            // on the page until the popup is hidden.
            @__ctrl.BackgroundCssClass = "modalBackground";
            // The drop shadow and the modalBackground class come from the popup script and the
            // stylesheet.
            @__ctrl.DropShadow = true;
            // Dragging works only from the grey handle panel; this ID has to stay in step with the
            // handle's ID.
            @__ctrl.PopupDragHandleControlID = "AuditTrailDialogDragHandle";
            // The popup moves back into view when the window scrolls, so a long page does not
            // leave it off screen.
            @__ctrl.RepositionMode = AjaxControlToolkit.ModalPopupRepositionMode.RepositionOnWindowScroll;
            // The extender's span, 13471 plus 476, ends at 13947, where the last whitespace of the
            // template starts.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        13471,
                        476,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace that closes the update panel's content template.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control32() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n\r\n    ");
            @__ctrl.TemplateControl = this;
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        13947,
                        8,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the update panel's content template with the popup panel and its modal popup
        /// extender, keeping both in one naming container so the extender can resolve its IDs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(System.Web.UI.Control @__ctrl) {
            // The control passed in here is the template's container supplied by the template
            // machinery, not this user control, so every child below goes into that container.
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            // The popup and its extender are added to the same container in this order, so the
            // extender's ID lookups for the popup, target button and drag handle all resolve
            // inside it.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Panel @__ctrl2;
            @__ctrl2 = this.@__BuildControlAuditTrailDialogPopup();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control31();
            @__parser.AddParsedSubObject(@__ctrl3);
            AjaxControlToolkit.ModalPopupExtender @__ctrl4;
            @__ctrl4 = this.@__BuildControlAuditTrailModalPopup();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control32();
            @__parser.AddParsedSubObject(@__ctrl5);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.UpdatePanel @__BuildControlUpdatePanel1() {
            // No update mode or triggers are set, so the panel keeps the defaults: it redraws on
            // every asynchronous postback, and its own children act as triggers. Like any update
            // panel, it needs a script manager on the page.
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new global::System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            // Everything inside the update panel is built through this template, so the dialog,
            // the reason drop-down and both buttons post back asynchronously, and a postback
            // redraws only this region of the page.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControl__control3);
            // The ID is set after the template. Both have to be in place before the panel is added
            // to the tree.
            @__ctrl.ID = "UpdatePanel1";
            // The span 786 plus 13209 ends at 13995, the trailing literal's start. The leading
            // literal, 347 plus 439, ends at 786, so the three top-level children tile the markup
            // with no gap.
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        786,
                        13209,
                        false};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The last child of the user control: whitespace after the update panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control33() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(
"\r\n\r\n");
            object[] __parameters = new object[] {
                        @__ctrl,
                        null,
                        13995,
                        4,
                        true};
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the control's children in markup order: the leading literal with the stylesheet
        /// link, script and style, then the update panel, then trailing whitespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.resultsentry_usercontrols_audittraildialog_ascx @__ctrl) {
            // The control passed in is this same instance; FrameworkInitialize supplies it.
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The leading literal is added before the update panel, so the stylesheet, script and
            // style rule render ahead of the dialog markup.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.UpdatePanel @__ctrl2;
            @__ctrl2 = this.@__BuildControlUpdatePanel1();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control33();
            @__parser.AddParsedSubObject(@__ctrl3);
        }
        
        /// <summary>
        /// Builds the whole control tree before any lifecycle events run, so the named fields are
        /// set from Init onward.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs before any child is added, so the tree is built on an
            // initialized base.
            base.FrameworkInitialize();
            // Runs once per instance. Building the tree a second time would add another copy of
            // every child and point the named fields at the new copies.
            this.@__BuildControlTree(this);
        }

        /// <summary>
        /// Resolved once per app domain when the type is first used; it can be null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
    }
}
