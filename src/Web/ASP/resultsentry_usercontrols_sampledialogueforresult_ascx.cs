/*
 * Builds the server control tree and the render output of a sample-selection dialog for results
 * entry, and wires its controls to event handlers that SampleDialogueForResult supplies.
 * FrameworkInitialize points the control at a string resource shared by every instance, calls
 * __BuildControlTree, and installs __Render__control1 as the render method. The tree is a single
 * UpdatePanel whose templates nest two splitters. The left pane holds the sample-entry radio
 * buttons, a text box and a tree view. The right pane is split again into a criteria grid and a
 * sample grid. Each builder method creates one control, stores it in a base-class field, sets its
 * properties, and reports it to optional tracing helpers that are found by reflection and skipped
 * when absent.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// The base class SampleDialogueForResult must declare every control field assigned below and
    /// every event handler wired here. Renaming or removing any of those members there stops this
    /// class from building.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class resultsentry_usercontrols_sampledialogueforresult_ascx : SampleDialogueForResult {
        
        /// <summary>
        /// Guards the one-time load of __stringResource. Because the field is static, the flag is
        /// shared by every instance in the application domain, so only the first construction reads
        /// the resource.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the block of static markup text returned by ReadStringResource.
        /// FrameworkInitialize passes it to SetStringResourcePointer, and __Render__control1 then
        /// writes pieces of it by offset and length.
        /// </summary>
        private static object __stringResource;

        /// <summary>
        /// Records where the markup lives and, on the first construction only, loads the shared
        /// string resource. Later instances find __initialized already true and skip the read, so
        /// all of them render from the same block of text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public resultsentry_usercontrols_sampledialogueforresult_ascx() {
            // The app-relative location of the markup. The template source directory is derived
            // from it, and relative URLs such as the tree view's ../Images paths are resolved
            // against that directory.
            this.AppRelativeVirtualPath = "~/ResultsEntry/UserControls/SampleDialogueForResult.ascx";
            if ((global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__initialized == false)) {
                // ReadStringResource is called only here. The flag is set after the read returns,
                // so if the read throws the flag stays false and the next construction tries the
                // read again.
                global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__stringResource = this.ReadStringResource();
                global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the opening markup of the outer table, containertable, and inside it the TDMAIN
        /// cell that holds WebSplitterMain. __BuildControl__control103 supplies the matching
        /// closing tags, so the two methods must be edited together to keep the table balanced.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n        <table id=\"containertable\" class=\"containertable TableStyle\" styl" +
                    "e=\"width: 100%; height: 100%\">\r\n            <tr>\r\n                <td id=" +
                    "\"TDMAIN\" valign=\"top\" align=\"left\" bgcolor=\"#EBF6FF\" class=\"Border_All\" s" +
                    "tyle=\"height: 100%; width: 100%;\">\r\n                    ");
            #line default
            #line hidden
            // Binds the literal to this user control as its template control, so anything the
            // literal resolves through its template control uses this control's markup location.
            __ctrl.TemplateControl = this;
            #line 5463 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Hands the control, a null, two numbers and a flag to the optional tracing helper.
            // The flag is true for literal markup and false for server controls throughout this
            // class. The numbers chain from one sibling to the next: 5463 + 277 = 5740, which is
            // the first number WebSplitterMain reports.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 5463, 277, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Looks up a public static tracing method, by name, on a type in an optional assembly.
        /// Type.GetType is called with throwOnError false, so a missing assembly or type yields
        /// null rather than an exception. GetMethod also returns null when no public method has
        /// that name. Every caller treats null as tracing switched off.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Try to locate the tracing helper class in the Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms assembly.
            Type helperClass = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            if (helperClass != null) {
                // Return the requested helper method if we found the helper class.
                return helperClass.GetMethod(helperName);
            }
            else {
                // No tracing helpers are available.
                return null;
            }
        }
        
        /// <summary>
        /// Passes the argument array to the helper by reflection, with a null target because the
        /// helper is static. When the helper was not found the call does nothing, so every builder
        /// may call this unconditionally. An exception thrown inside the helper would arrive
        /// wrapped in a TargetInvocationException.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Resolved once, during initialization of the class and before any constructor runs. The
        /// reflection lookup is therefore paid once per application domain rather than once per
        /// request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Uses the same null-guarded reflection call as __PageInspector_SetTraceData.
        /// __Render__control1 calls it before each chunk of output, passing the writer, the markup
        /// path, two numbers and the literal flag.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Found during class initialization like the other helper methods. It is null when the
        /// tracing assembly cannot be loaded, and then every begin call is skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Closes the tracing span that the matching Begin call opened, and receives only the
        /// writer. __Render__control1 always calls these in Begin, write, End order, so each span
        /// wraps exactly one write.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Initialized at class load alongside the other two lookups. A null value here makes
        /// __PageInspector_EndRenderTracing a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Opens the left sidebar markup: a nowrap table with background #ECEDED, whose cell has
        /// background #EBF6FF. That cell colour equals the pane BackColor set in
        /// __BuildControl__control5, since hex EB, F6, FF are 235, 246, 255. Inside it opens the
        /// 150px sidebarhide table that holds the radio buttons, the text box, the add button and
        /// the tree view.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control7() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                    <table style=\"white-space: nowrap; backgrou" +
                    "nd-color: #ECEDED;\">\r\n                                        <tr>\r\n                   " +
                    "                         <td align=\"left\" valign=\"top\" bgcolor=\"#EBF6FF\">" +
                    "\r\n                                                <table id=\"sidebarhide\" cl" +
                    "ass=\"TableStyle left_align\" style=\"width: 150px; height: 100%;\">\r\n          " +
                    "                          <tr>\r\n                                             " +
                    "           <td>\r\n                                                            " +
                    "    ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 6025 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // 6025 + 563 = 6588, the first number optEnterSampleNo reports next. The same chaining
            // holds across this sidebar: 6831, 7390, 7631, 7854 and 8186 each equal the previous
            // number plus its length.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 6025, 563, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the radio button that switches the dialog to typing a sample id. It shares the
        /// group name SampleSelection with optSampleByQuery, so the browser keeps at most one of
        /// the two checked. AutoPostBack makes every change post back, so
        /// optEnterSampleNo_CheckedChanged runs on the server.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButton __BuildControloptEnterSampleNo() {
            System.Web.UI.WebControls.RadioButton __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.RadioButton();
            #line default
            #line hidden
            // The field is assigned before any property is set. The base class can reach the
            // button once the pane template has been instantiated; before that, the field is not
            // set by this class.
            this.optEnterSampleNo = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Applies the page's style sheet theme before the explicit settings below. The
            // explicit values therefore override any theme values for the same properties.
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // The server matches posted values and postback events to this control by its ID, so
            // the ID has to stay the same across requests.
            __ctrl.ID = "optEnterSampleNo";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Without AutoPostBack, checking the button would only change it in the browser, and
            // CheckedChanged would wait until some other control posted the form.
            __ctrl.AutoPostBack = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Both radio buttons must use exactly this name. If it is changed on only one of them,
            // the browser lets both be checked at once.
            __ctrl.GroupName = "SampleSelection";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Caption shown next to the radio button. The button has no Checked setting, so it
            // starts unchecked.
            __ctrl.Text = "Enter Sample Id";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // The handler is attached each time the tree is built. On a postback, ASP.NET raises
            // CheckedChanged only when the posted checked state differs from the state saved for
            // the control.
            __ctrl.CheckedChanged += new System.EventHandler(this.optEnterSampleNo_CheckedChanged);
            #line default
            #line hidden
            #line 6588 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Reports a server control, so the last argument is false. 6588 + 243 = 6831, the
            // first number of the literal that follows.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 6588, 243, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the radio button's cell and row, then opens a borderless, left-aligned inner
        /// table whose first cell holds TxtSampleNo.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control8() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n              " +
                    "                                      </tr>\r\n                                   " +
                    "                 <tr>\r\n                                                      " +
                    "  <td>\r\n                                                            <table bor" +
                    "der=\"0\" class=\"left_align\">\r\n                                               " +
                    "                 <tr>\r\n                                                       " +
                    "             <td>\r\n                                                           " +
                    "             ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 6831 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 6831, 559, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the sample id text box. It starts disabled, has a fixed 98px width, and passes
        /// each key-down to the browser function firebuttoneven along with the element and the
        /// event.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlTxtSampleNo() {
            System.Web.UI.WebControls.TextBox __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.TextBox();
            #line default
            #line hidden
            this.TxtSampleNo = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Theme values are applied first, so the CssClass, Enabled, MaxLength and Width set
            // below win over the theme.
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "TxtSampleNo";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "textboxes06";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Starts disabled while optSampleByQuery starts checked. Browsers do not post the
            // value of a disabled input, so while disabled the box keeps whatever Text the server
            // last gave it.
            __ctrl.Enabled = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Limits typing in the browser to seven characters: 1234567 fits, while the eighth
            // digit of 12345678 is refused. MaxLength is a rendered attribute only, and posted
            // text is not checked against it here.
            __ctrl.MaxLength = 7;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("onkeydown", "firebuttoneven(this,event)");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // A fixed pixel width keeps the box the same size whatever the width of the 150px
            // sidebar table.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(98D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 7390 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // 7390 + 241 = 7631, which is where the following literal begins.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 7390, 241, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the text box cell and opens the neighbouring cell on the same row, which holds
        /// AddButton.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control9() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td" +
                    ">\r\n                                                                    <td>\r\n  " +
                    "                                                      ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 7631 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 7631, 223, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the '+' button that posts back to AddButton_Click. It starts disabled, so it can
        /// be clicked only after code enables it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlAddButton() {
            System.Web.UI.WebControls.Button __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.Button();
            #line default
            #line hidden
            this.AddButton = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "AddButton";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // With CausesValidation false, validators on the page neither run nor block this
            // click.
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Starts disabled together with TxtSampleNo, so neither the box nor the button works
            // while the query option is the checked one.
            __ctrl.Enabled = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "cursor: pointer");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // The caption is a single '+'. ToolTip gives the text a user sees on hover.
            __ctrl.Text = "+";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ToolTip = "Add Sample";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // 35px wide, so the button sits beside the 98px text box within the 150px sidebar.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(35D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Runs on the server only when this button caused the postback, so it never fires for
            // postbacks from other controls.
            __ctrl.Click += new System.EventHandler(this.AddButton_Click);
            #line default
            #line hidden
            #line 7854 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 7854, 332, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the text box row and its inner table, then opens a new left-aligned row for
        /// optSampleByQuery.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control10() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td" +
                    ">\r\n                                                                </tr>\r\n      " +
                    "                                                      </table>\r\n              " +
                    "                                          </td>\r\n                             " +
                    "                       </tr>\r\n                                                  " +
                    "  <tr>\r\n                                                        <td align=\"le" +
                    "ft\" valign=\"top\">\r\n                                                           " +
                    " ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 8186 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 8186, 546, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the radio button for searching samples by query. It is the one checked when the
        /// tree is built, so on first load the query path is active and optEnterSampleNo is not. On
        /// a postback, the posted state of the group replaces this default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButton __BuildControloptSampleByQuery() {
            System.Web.UI.WebControls.RadioButton __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.RadioButton();
            #line default
            #line hidden
            this.optSampleByQuery = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "optSampleByQuery";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.AutoPostBack = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // The only declared Checked setting in the SampleSelection group. On first load, this
            // decides which option appears selected.
            __ctrl.Checked = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.GroupName = "SampleSelection";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Caption shown beside the radio button.
            __ctrl.Text = "Search Samples by Query";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Fires on a postback when this button's posted checked state differs from its saved
            // state. Checking optEnterSampleNo unchecks this one in the browser, which can raise
            // this handler as well.
            __ctrl.CheckedChanged += new System.EventHandler(this.optSampleByQuery_CheckedChanged);
            #line default
            #line hidden
            #line 8732 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 8732, 331, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the query radio button's row and opens the TreeViewTD cell that holds
        /// SteppedTreeView.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control11() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n              " +
                    "                      </tr>\r\n                                                  " +
                    "  <tr>\r\n                                                        <td id=\"TreeVie" +
                    "wTD\" valign=\"top\">\r\n                                                           " +
                    " ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 9063 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 9063, 333, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Sets the hover class on the HoverNodeStyle object that the tree view itself owns. It
        /// changes the tree view's style in place rather than creating a new style.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control12(System.Web.UI.WebControls.Style __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "HoverNodeStyleCss";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Sets the class used for parent nodes. It is called with the tree view's own
        /// ParentNodeStyle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control13(System.Web.UI.WebControls.TreeNodeStyle __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "ParentNodeStyleCss";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Sets the class used for leaf nodes. It is called with the tree view's own LeafNodeStyle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control14(System.Web.UI.WebControls.TreeNodeStyle __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "LeafNodeStyleCss";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Sets the class used for the selected node. It is called with the tree view's own
        /// SelectedNodeStyle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control15(System.Web.UI.WebControls.TreeNodeStyle __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "SelectedNodeStyleCss";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Sets the class used for every node. It is called with the tree view's own NodeStyle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control16(System.Web.UI.WebControls.TreeNodeStyle __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "NodeStyleCss";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the tree view in the sidebar. The expand and collapse images use paths relative
        /// to the markup location, while LineImagesFolder is rooted at the application with ~. No
        /// nodes are declared here, so the tree is empty until code adds nodes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TreeView __BuildControlSteppedTreeView() {
            System.Web.UI.WebControls.TreeView __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.TreeView();
            #line default
            #line hidden
            // The field is set before any property, so the base class reaches this tree view once
            // the left pane's template has been instantiated.
            this.SteppedTreeView = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "SteppedTreeView";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CollapseImageUrl = "../Images/Icon_Minus.gif";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "TreeviewExplorer";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ExpandImageUrl = "../Images/Icon_Plus.gif";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // ShowLines true makes the tree view draw connector lines using the images in this
            // folder. The folder must exist under the application root.
            __ctrl.LineImagesFolder = "~/TreeLineImages";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ShowLines = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "overflow: no-display");
            #line default
            #line hidden
            // Node styles are filled in after the tree view's own properties. Each helper sets
            // only a CssClass, so colours and fonts come from those CSS classes.
            this.__BuildControl__control12(__ctrl.HoverNodeStyle);
            this.__BuildControl__control13(__ctrl.ParentNodeStyle);
            this.__BuildControl__control14(__ctrl.LeafNodeStyle);
            this.__BuildControl__control15(__ctrl.SelectedNodeStyle);
            this.__BuildControl__control16(__ctrl.NodeStyle);
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Selecting a node posts back and runs SteppedTreeView_SelectedNodeChanged on the
            // server.
            __ctrl.SelectedNodeChanged += new System.EventHandler(this.SteppedTreeView_SelectedNodeChanged);
            #line default
            #line hidden
            #line 9396 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // 9396 + 1138 = 10534, the first number of __BuildControl__control17. The tree view
            // together with its styles covers that whole span.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 9396, 1138, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the TreeViewTD cell, its row, the sidebarhide table and the nowrap sidebar table
        /// that __BuildControl__control7 opened.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control17() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n              " +
                    "                      </tr>\r\n                                               " +
                    "     </table>\r\n                                            </td>\r\n           " +
                    "                             </tr>\r\n                                        <" +
                    "/table>\r\n                                ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 10534 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 10534, 358, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fills the left pane's template container. Children are added in document order, and that
        /// order is also the render order: literal, optEnterSampleNo, literal, TxtSampleNo,
        /// literal, AddButton, literal, optSampleByQuery, literal, SteppedTreeView, literal. The
        /// method runs each time the pane instantiates its template, and each run reassigns the
        /// control fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control6(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control7();
            // On a plain Control, AddParsedSubObject adds the child to the Controls collection.
            // Moving a pair of calls moves that control in the output, and it can leave the tags
            // in the surrounding literals unbalanced.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.RadioButton __ctrl2 = this.__BuildControloptEnterSampleNo();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.TextBox __ctrl4 = this.__BuildControlTxtSampleNo();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5 = this.__BuildControl__control9();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.Button __ctrl6 = this.__BuildControlAddButton();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.LiteralControl __ctrl7 = this.__BuildControl__control10();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.RadioButton __ctrl8 = this.__BuildControloptSampleByQuery();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.LiteralControl __ctrl9 = this.__BuildControl__control11();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.WebControls.TreeView __ctrl10 = this.__BuildControlSteppedTreeView();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.LiteralControl __ctrl11 = this.__BuildControl__control17();
            __parser.AddParsedSubObject(__ctrl11);
        }
        
        /// <summary>
        /// Builds the left pane of WebSplitterMain, sized at 16% with a background of 235, 246,
        /// 255. Its content comes from __BuildControl__control6 through a CompiledTemplateBuilder.
        /// That delegate runs only when the pane instantiates the template, so the sidebar controls
        /// and their fields do not exist yet when this method returns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.LayoutControls.SplitterPane __BuildControl__control5() {
            Infragistics.Web.UI.LayoutControls.SplitterPane __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.LayoutControls.SplitterPane();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.Framework.ControlObject)(__ctrl)).Template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control6));
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Together with the 84% set in __BuildControl__control18, the two panes of
            // WebSplitterMain add up to 100%.
            __ctrl.Size = new System.Web.UI.WebControls.Unit(16D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).BackColor = System.Drawing.Color.FromArgb(235, 246, 255);
            #line default
            #line hidden
            #line 5912 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 5912, 5045, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Whitespace inside the right-hand pane, written before WebSplitterRightPen.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control20() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                    ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 11107 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 11107, 38, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Whitespace inside the criteria pane, written before UpdatePanelCriteria.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control24() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                    ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 11507 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 11507, 54, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Opens the TblResult table with 5px padding. Its first row is one left-aligned cell
        /// spanning three columns, holding LblAvailTemplate and DdlResTemplate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control26() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                            <table id=\"TblRes" +
                    "ult\" class=\"TableStyle\" style=\"padding: 5px;\">\r\n                              " +
                    "                  <tr>\r\n                                                        " +
                    "            <td class=\"left_align\" colspan=\"3\">\r\n                              " +
                    "                                          ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 11718 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 11718, 374, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fixed caption placed in front of the template drop-down.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlLblAvailTemplate() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.Label();
            #line default
            #line hidden
            this.LblAvailTemplate = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "LblAvailTemplate";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Text = "Available Templates";
            #line default
            #line hidden
            #line 12092 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 12092, 87, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Two non-breaking spaces that separate the caption from the drop-down.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control27() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        &nbs" +
                    "p;&nbsp;\r\n                                                                " +
                    "");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 12179 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 12179, 152, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the template drop-down, 200px wide. No items are declared, so the list is empty
        /// until code adds items. AutoPostBack posts back on every change of selection and raises
        /// DdlResTemplate_SelectedIndexChanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList __BuildControlDdlResTemplate() {
            System.Web.UI.WebControls.DropDownList __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            #line default
            #line hidden
            this.DdlResTemplate = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "DdlResTemplate";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // It sits inside UpdatePanelCriteria, which is Conditional. With a ScriptManager doing
            // partial rendering, a postback from this list is a child postback that refreshes that
            // panel.
            __ctrl.AutoPostBack = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "select_list_9";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.SelectedIndexChanged += new System.EventHandler(this.DdlResTemplate_SelectedIndexChanged);
            #line default
            #line hidden
            #line 12331 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 12331, 327, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the drop-down row, adds a 5px spacer row spanning three columns, and opens a
        /// left-aligned cell for Label1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control28() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td" +
                    ">\r\n                                                                </tr>\r\n      " +
                    "                                                          <tr>\r\n                " +
                    "                                            <td style=\"height: 5px\" colspan=" +
                    "\"3\"></td>\r\n                                                                " +
                    "</tr>\r\n                                                                <tr>\r" +
                    "\n                                                                    <td cl" +
                    "ass=\"left_align\">\r\n                                                           " +
                    "             ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 12658 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 12658, 635, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fixed caption above the criteria grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlLabel1() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.Label();
            #line default
            #line hidden
            this.Label1 = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "Label1";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Text = "Stepped query criteria:";
            #line default
            #line hidden
            #line 13293 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 13293, 81, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Ends Label1's cell, adds an empty middle cell, and opens a right-aligned third cell for
        /// the sample-count labels. That gives the three columns that the colspan=3 rows above and
        /// below expect.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control29() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td" +
                    ">\r\n                                                                    <td></" +
                    "td>\r\n                                                                    <td" +
                    " class=\"right_align\">\r\n                                                      " +
                    "              ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 13374 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 13374, 322, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fixed caption placed in front of the count value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlLblTotSample() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.Label();
            #line default
            #line hidden
            this.LblTotSample = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "LblTotSample";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Text = "Total Samples:";
            #line default
            #line hidden
            #line 13696 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 13696, 78, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Whitespace between the count caption and the count value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control30() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 13774 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 13774, 74, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Holds the count shown next to LblTotSample. It starts at "0" and shows another number
        /// only if code writes one. Its name differs from LblTotSample only in the case of the
        /// first letter, but the two are separate controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblTotSamples() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.Label();
            #line default
            #line hidden
            this.lblTotSamples = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "lblTotSamples";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Text = "0";
            #line default
            #line hidden
            #line 13848 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 13848, 66, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the count row and opens a new row with one cell spanning all three columns, which
        /// holds gridCriteria.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control31() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td" +
                    ">\r\n                                                                </tr>\r\n      " +
                    "                                                          <tr>\r\n                " +
                    "                                            <td colspan=\"3\">\r\n                " +
                    "                                                ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 13914 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 13914, 376, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// The first column of gridCriteria. It is bound to Criteria Code and hidden, so the value
        /// is kept in the row but not displayed. Its header text reads SQL Where although the field
        /// holds Criteria Code. Code should find the column by its Key, Criteria Code, not by its
        /// header.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control33() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "Criteria Code";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "SQL Where";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Hidden = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Criteria Code";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Hidden column bound to Table Name, with an empty header. The value is available to code
        /// through the key Table Name.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control34() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "Table Name";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Hidden = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Table Name";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Sets the caption of the Query Criteria column. __BuildControl__control35 has already
        /// assigned the same text, so the caption is Query Criteria either way.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control36(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl)).Text = "Query Criteria";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// A visible, fixed 150px column bound to Query Criteria. The field name, the header and
        /// the key all use the same text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control35() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "Query Criteria";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "Query Criteria";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Query Criteria";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(150D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            // The header helper runs after the direct assignment. Whatever it sets is the final
            // caption.
            this.__BuildControl__control36(__ctrl.Header);
            return __ctrl;
        }
        
        /// <summary>
        /// Sets the caption of the No. Values column. It repeats the text already assigned in
        /// __BuildControl__control37.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control38(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl)).Text = "No. Values";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// A visible, fixed 80px column bound to No. Values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control37() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "No. Values";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "No. Values";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "No. Values";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            this.__BuildControl__control38(__ctrl.Header);
            return __ctrl;
        }
        
        /// <summary>
        /// Gives the SQL Where column its caption. __BuildControl__control39 first sets the header
        /// text to empty and then calls this helper, so the shown caption is SQL Where. Without
        /// this call the column would have no caption.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control40(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl)).Text = "SQL Where";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// A visible column bound to SQL Where. Its 100% width makes it take up the space left
        /// after the 150px and 80px columns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control39() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "SQL Where";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "SQL Where";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            // Runs after the empty header assignment above. The later assignment wins, so the
            // caption is not left blank.
            this.__BuildControl__control40(__ctrl.Header);
            return __ctrl;
        }
        
        /// <summary>
        /// Hidden column bound to Criteria Type. Its width does not affect the layout while the
        /// column stays hidden.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control41() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "Criteria Type";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Hidden = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Criteria Type";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Hidden column bound to Keyword. Code reads it through the key Keyword.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control42() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "Keyword";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Hidden = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Keyword";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Hidden column bound to ActFieldName. Code reads it through the key ActFieldName.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control43() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "ActFieldName";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Hidden = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "ActFieldName";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Adds the eight gridCriteria columns in display order. Five of them are hidden: Criteria
        /// Code, Table Name, Criteria Type, Keyword and ActFieldName. A user therefore sees three:
        /// Query Criteria, No. Values and SQL Where. Code that reads columns by index sees this
        /// order, so index 0 is Criteria Code and index 4 is SQL Where.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control32(Infragistics.Web.UI.GridControls.GridFieldCollection __ctrl) {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl1 = this.__BuildControl__control33();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl2 = this.__BuildControl__control34();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl2);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl3 = this.__BuildControl__control35();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl3);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl4 = this.__BuildControl__control37();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl4);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl5 = this.__BuildControl__control39();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl5);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl6 = this.__BuildControl__control41();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl6);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl7 = this.__BuildControl__control42();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl7);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl8 = this.__BuildControl__control43();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl8);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Adds the activation behavior with its library defaults; nothing here customizes it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Activation __BuildControl__control45() {
            Infragistics.Web.UI.GridControls.Activation __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.Activation();
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Turns on an automatic postback when the cell selection changes. Clicking a criteria row
        /// therefore reaches the server without any button press.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control47(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CellSelectionChanged = true;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Selection of a single row, where clicking any cell selects its whole row. At most one
        /// criteria row is selected at a time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Selection __BuildControl__control46() {
            Infragistics.Web.UI.GridControls.Selection __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.Selection();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Row;
            #line default
            #line hidden
            // Fills in the AutoPostBackFlags object that the selection behavior owns, so the flag
            // takes effect once the behavior is added to the grid.
            this.__BuildControl__control47(__ctrl.AutoPostBackFlags);
            return __ctrl;
        }
        
        /// <summary>
        /// Lets users drag column widths, using the library defaults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnResizing __BuildControl__control48() {
            Infragistics.Web.UI.GridControls.ColumnResizing __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.ColumnResizing();
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Adds the three criteria-grid behaviors in order: activation, selection, resizing. None
        /// of them refers to a column key.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control44(Infragistics.Web.UI.GridControls.Behaviors __ctrl) {
            Infragistics.Web.UI.GridControls.Activation __ctrl1 = this.__BuildControl__control45();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.Selection __ctrl2 = this.__BuildControl__control46();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl2);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.ColumnResizing __ctrl3 = this.__BuildControl__control48();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl3);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the criteria grid: 120px high, no AJAX and no generated columns. Its width of
        /// 99.80000305175781% is 99.8 stored as a single-precision float and then widened to
        /// double.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.WebDataGrid __BuildControlgridCriteria() {
            Infragistics.Web.UI.GridControls.WebDataGrid __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            #line default
            #line hidden
            this.gridCriteria = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ID = "gridCriteria";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // With AJAX off, grid actions that need the server go through ordinary page postbacks
            // instead of the grid's own callbacks.
            __ctrl.EnableAjax = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Only the columns added in __BuildControl__control32 appear, whatever other fields
            // the bound data contains.
            __ctrl.AutoGenerateColumns = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.HeaderCaptionCssClass = "HeaderStyleDefault Border_Left";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Rows are not kept in view state. After a postback the grid holds rows only if code
            // binds it again.
            __ctrl.EnableDataViewState = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Height = new System.Web.UI.WebControls.Unit(120D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(99.80000305175781D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(__ctrl)).StyleSetName = "Default";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.AltItemCssClass = "RowAlternateStyleDefault";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ItemCssClass = "RowStyleDefault";
            #line default
            #line hidden
            // Columns are added before behaviors. The criteria grid's behaviors name no columns,
            // so they do not depend on this order.
            this.__BuildControl__control32(__ctrl.Columns);
            this.__BuildControl__control44(__ctrl.Behaviors);
            #line 14290 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 14290, 5121, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the grid row and opens a centred row spanning three columns that holds the four
        /// image buttons.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control49() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td" +
                    ">\r\n                                                                </tr>\r\n      " +
                    "                                                          <tr>\r\n                " +
                    "                                            <td class=\"center_align middle_al" +
                    "ign\" colspan=\"3\">\r\n                                                           " +
                    "               ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 19411 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 19411, 411, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the View Selection image button. Its client click calls OpenJQPopup with the
        /// SetValues.aspx path, 650, 550, true and the string btnViewSelection1. The script does
        /// not return false, so the image button's normal postback still follows. No server Click
        /// handler is attached here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnViewSelection() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            #line default
            #line hidden
            this.btnViewSelection = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "btnViewSelection";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("alt", "View Selection");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("border", "0");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // The last argument is the plain server ID btnViewSelection1, not a computed client
            // ID.
            __ctrl.OnClientClick = "OpenJQPopup(\'../ResultsEntry/UserControls/SetValues.aspx\', 650, 550, true, \'btnViewSelection1\');";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "cursor: pointer");
            #line default
            #line hidden
            #line 19822 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 19822, 428, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Whitespace between the two View Selection buttons.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control50() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 20250 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 20250, 74, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// A 1x1 image button hidden with display:none, so no user can click it on screen. A
        /// postback through it raises btnViewSelection1_Click. __Render__control1 writes its
        /// ClientID into the markup rendered before the control tree, which gives that markup the
        /// id the button carries in the browser.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnViewSelection1() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            #line default
            #line hidden
            this.btnViewSelection1 = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "btnViewSelection1";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("alt", "View Selection");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("border", "0");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Validators are skipped, so a postback through this button is not held back by
            // invalid fields elsewhere on the page.
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Height = new System.Web.UI.WebControls.Unit(1D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(1D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "visibility:hidden; display:none");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnViewSelection1_Click);
            #line default
            #line hidden
            #line 20324 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 20324, 286, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// A blank line and four non-breaking spaces between the View Selection buttons and
        /// btnEnterSelection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control51() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n\r\n                                                                        &nb" +
                    "sp;&nbsp;&nbsp;&nbsp;\r\n                                                         " +
                    "               ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 20610 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 20610, 174, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the Enter Selection button, which posts back to btnEnterSelection_Click. Before
        /// the postback, the browser calls disableButton with the button element. That script does
        /// not return false, so the postback goes ahead.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnEnterSelection() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            #line default
            #line hidden
            this.btnEnterSelection = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "btnEnterSelection";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("alt", "Enter Selection");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("border", "0");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "cursor: pointer");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.OnClientClick = "disableButton(this)";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnEnterSelection_Click);
            #line default
            #line hidden
            #line 20784 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 20784, 287, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Four non-breaking spaces between Enter Selection and Cancel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control52() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        &nb" +
                    "sp;&nbsp;&nbsp;&nbsp;\r\n                                                         " +
                    "               ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 21071 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 21071, 172, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the Cancel button, which posts back to btnCancel_Click with validation skipped.
        /// No client script runs first.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnCancel() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            #line default
            #line hidden
            this.btnCancel = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "btnCancel";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("alt", "Cancel");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("border", "0");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "cursor: pointer");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
            #line default
            #line hidden
            #line 21243 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 21243, 225, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Whitespace before the hidden trigger button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control53() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 21468 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 21468, 74, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// An image button hidden with visibility collapse and a zero width, which posts back to
        /// btnAsyncPostBackTrigger_Click. It sits inside UpdatePanelCriteria, so a postback it
        /// causes is a child postback of that panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnAsyncPostBackTrigger() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            #line default
            #line hidden
            this.btnAsyncPostBackTrigger = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "btnAsyncPostBackTrigger";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "cursor: pointer; visibility: collapse; width: 0px");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnAsyncPostBackTrigger_Click);
            #line default
            #line hidden
            #line 21542 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 21542, 263, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the button row and the TblResult table that __BuildControl__control26 opened.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control54() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td" +
                    ">\r\n                                                                </tr>\r\n    " +
                    "                                                        </table>\r\n            " +
                    "                                            ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 21805 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 21805, 274, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fills UpdatePanelCriteria's content template in render order. First comes the template
        /// row, then Label1 and the count labels, then gridCriteria, then btnViewSelection,
        /// btnViewSelection1, btnEnterSelection, btnCancel and btnAsyncPostBackTrigger. Twelve
        /// literals and eleven server controls alternate, starting and ending with a literal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control25(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control26();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Label __ctrl2 = this.__BuildControlLblAvailTemplate();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control27();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.DropDownList __ctrl4 = this.__BuildControlDdlResTemplate();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5 = this.__BuildControl__control28();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.Label __ctrl6 = this.__BuildControlLabel1();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.LiteralControl __ctrl7 = this.__BuildControl__control29();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.Label __ctrl8 = this.__BuildControlLblTotSample();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.LiteralControl __ctrl9 = this.__BuildControl__control30();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.WebControls.Label __ctrl10 = this.__BuildControllblTotSamples();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.LiteralControl __ctrl11 = this.__BuildControl__control31();
            __parser.AddParsedSubObject(__ctrl11);
            Infragistics.Web.UI.GridControls.WebDataGrid __ctrl12 = this.__BuildControlgridCriteria();
            __parser.AddParsedSubObject(__ctrl12);
            System.Web.UI.LiteralControl __ctrl13 = this.__BuildControl__control49();
            __parser.AddParsedSubObject(__ctrl13);
            System.Web.UI.WebControls.ImageButton __ctrl14 = this.__BuildControlbtnViewSelection();
            __parser.AddParsedSubObject(__ctrl14);
            System.Web.UI.LiteralControl __ctrl15 = this.__BuildControl__control50();
            __parser.AddParsedSubObject(__ctrl15);
            System.Web.UI.WebControls.ImageButton __ctrl16 = this.__BuildControlbtnViewSelection1();
            __parser.AddParsedSubObject(__ctrl16);
            System.Web.UI.LiteralControl __ctrl17 = this.__BuildControl__control51();
            __parser.AddParsedSubObject(__ctrl17);
            System.Web.UI.WebControls.ImageButton __ctrl18 = this.__BuildControlbtnEnterSelection();
            __parser.AddParsedSubObject(__ctrl18);
            System.Web.UI.LiteralControl __ctrl19 = this.__BuildControl__control52();
            __parser.AddParsedSubObject(__ctrl19);
            System.Web.UI.WebControls.ImageButton __ctrl20 = this.__BuildControlbtnCancel();
            __parser.AddParsedSubObject(__ctrl20);
            System.Web.UI.LiteralControl __ctrl21 = this.__BuildControl__control53();
            __parser.AddParsedSubObject(__ctrl21);
            System.Web.UI.WebControls.ImageButton __ctrl22 = this.__BuildControlbtnAsyncPostBackTrigger();
            __parser.AddParsedSubObject(__ctrl22);
            System.Web.UI.LiteralControl __ctrl23 = this.__BuildControl__control54();
            __parser.AddParsedSubObject(__ctrl23);
        }
        
        /// <summary>
        /// Builds the criteria update panel. Its content comes from __BuildControl__control25
        /// through a CompiledTemplateBuilder, so the grid, labels and buttons exist only after the
        /// panel instantiates that template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanelCriteria() {
            System.Web.UI.UpdatePanel __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.UpdatePanel();
            #line default
            #line hidden
            this.UpdatePanelCriteria = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control25));
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "UpdatePanelCriteria";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // In Conditional mode, an asynchronous postback re-renders this panel only when it is
            // triggered, for example by a child control, or when code calls Update. Any other
            // asynchronous postback leaves its markup unchanged in the browser unless an enclosing
            // panel is refreshed.
            __ctrl.UpdateMode = System.Web.UI.UpdatePanelUpdateMode.Conditional;
            #line default
            #line hidden
            #line 11561 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // 11561 + 10608 = 22169, the first number of __BuildControl__control55, the literal
            // that follows this panel.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 11561, 10608, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Whitespace after UpdatePanelCriteria inside the criteria pane.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control55() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 22169 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 22169, 50, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fills the criteria pane: whitespace, UpdatePanelCriteria, whitespace. The panel is the
        /// pane's only server control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control23(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control24();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.UpdatePanel __ctrl2 = this.__BuildControlUpdatePanelCriteria();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control55();
            __parser.AddParsedSubObject(__ctrl3);
        }
        
        /// <summary>
        /// Builds the first pane of WebSplitterRightPen, sized at 31%, with content from
        /// __BuildControl__control23.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.LayoutControls.SplitterPane __BuildControl__control22() {
            Infragistics.Web.UI.LayoutControls.SplitterPane __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.LayoutControls.SplitterPane();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.Framework.ControlObject)(__ctrl)).Template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control23));
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // With the 69% of __BuildControl__control56, the two panes of WebSplitterRightPen add
            // up to 100%.
            __ctrl.Size = new System.Web.UI.WebControls.Unit(31D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).BackColor = System.Drawing.Color.FromArgb(236, 237, 237);
            #line default
            #line hidden
            #line 11378 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 11378, 10922, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Opens Table1 and a cell spanning three columns that holds UpdatePanel2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control58() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                    <table id=\"Table1\" clas" +
                    "s=\"TableStyle\">\r\n                                                        <" +
                    "tr>\r\n                                                            <td colspa" +
                    "n=\"3\">\r\n                                                                ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 22475 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 22475, 298, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Whitespace before gridSample inside UpdatePanel2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control60() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 22935 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 22935, 74, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Sets the check box images of the Select column. The paths start with ~, so they resolve
        /// against the application root wherever the markup lives.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control63(Infragistics.Web.UI.Framework.GridCheckBox __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CheckedImageUrl = "~/Images/Checked.png";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.UncheckedImageUrl = "~/Images/Unchecked.png";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Left-aligns the Select column header and gives it the tooltip Select All.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control64(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "left_align";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl)).Tooltip = "Select All";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// The Select column is an unbound check-box column keyed Select, tied to no data field.
        /// The grid holds its checked state, not the data source. The header check box has two
        /// states, starts unchecked, and raises gridSample_HeaderCheckBoxClicked. All three state
        /// tooltips are empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.UnboundCheckBoxField __BuildControl__control62() {
            Infragistics.Web.UI.GridControls.UnboundCheckBoxField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.UnboundCheckBoxField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.HeaderChecked = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Select";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(25D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ToolTipChecked = "";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ToolTipPartial = "";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ToolTipUnchecked = "";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.HeaderCheckBoxMode = Infragistics.Web.UI.CheckBoxMode.BiState;
            #line default
            #line hidden
            // Both helpers receive objects the column already owns, so their settings apply to
            // this column directly.
            this.__BuildControl__control63(__ctrl.CheckBox);
            this.__BuildControl__control64(__ctrl.Header);
            return __ctrl;
        }
        
        /// <summary>
        /// SampleID column, bound to SampleId and 80px wide. The key (SampleID) and the field name
        /// (SampleId) differ in letter case. The editing settings refer to the key SampleID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control65() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "SampleId";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "SampleID";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "SampleID";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Status column, bound to Status and 80px wide. It is made read-only by
        /// __BuildControl__control86.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control66() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "Status";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "Status";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Status";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Bound to FR_LOCCODE and captioned FR_LOCCODE, but keyed Location code.
        /// __BuildControl__control87 finds the column by that key, so the key and that setting must
        /// change together.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control67() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "FR_LOCCODE";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "FR_LOCCODE";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Location code";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Submitted column, 110px wide. It is made read-only by __BuildControl__control88.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control68() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "Submitted";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "Submitted";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Submitted";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(110D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Collected column, 110px wide. It is made read-only by __BuildControl__control89.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control69() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "Collected";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "Collected";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Collected";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(110D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Bound to LK Location Descript and keyed Location Description (DSCR). It sets no width,
        /// unlike every other gridSample column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control70() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DataFieldName = "LK Location Descript";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "LK Location Descript";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Location Description (DSCR)";
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Adds seven gridSample columns in order: Select, SampleID, Status, Location code,
        /// Submitted, Collected, Location Description (DSCR). Index 0 is the check-box column, so
        /// code reading data cells by index starts at 1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control61(Infragistics.Web.UI.GridControls.GridFieldCollection __ctrl) {
            Infragistics.Web.UI.GridControls.UnboundCheckBoxField __ctrl1 = this.__BuildControl__control62();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl2 = this.__BuildControl__control65();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl2);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl3 = this.__BuildControl__control66();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl3);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl4 = this.__BuildControl__control67();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl4);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl5 = this.__BuildControl__control68();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl5);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl6 = this.__BuildControl__control69();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl6);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl7 = this.__BuildControl__control70();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl7);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// A click in the grid calls the browser function GridSample_Click. Binding it does not, by
        /// itself, cause a server round trip.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control71(Infragistics.Web.UI.GridControls.GridClientEvents __ctrl) {
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Click = "GridSample_Click";
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Shows 14 rows per page. For example, 30 samples fill pages of 14, 14 and 2 rows, so
        /// three pages. The pager mode is NumericFirstLast and QuickPages is 4. A page change
        /// raises gridSample_PageIndexChanged1 on the server.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Paging __BuildControl__control73() {
            Infragistics.Web.UI.GridControls.Paging __ctrl = new Infragistics.Web.UI.GridControls.Paging();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.QuickPages = 4;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.PageSize = 14;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.PagerMode = Infragistics.Web.UI.GridControls.PagerMode.NumericFirstLast;
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Activation behavior with library defaults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Activation __BuildControl__control74() {
            Infragistics.Web.UI.GridControls.Activation __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.Activation();
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Selection of a single row, where clicking a cell selects its row. Unlike the criteria
        /// grid, no automatic postback flag is set, so selecting a sample row does not post back by
        /// itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Selection __BuildControl__control75() {
            Infragistics.Web.UI.GridControls.Selection __ctrl = new Infragistics.Web.UI.GridControls.Selection();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Row;
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Column resizing with library defaults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnResizing __BuildControl__control76() {
            Infragistics.Web.UI.GridControls.ColumnResizing __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.ColumnResizing();
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Makes the Select column not sortable. Every other column keeps the default sorting
        /// setting.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.SortingColumnSetting __BuildControl__control79() {
            Infragistics.Web.UI.GridControls.SortingColumnSetting __ctrl = new Infragistics.Web.UI.GridControls.SortingColumnSetting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Sortable = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ColumnSetting)(__ctrl)).ColumnKey = "Select";
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Adds the single column setting to the sorting behavior's own collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control78(Infragistics.Web.UI.GridControls.SortingColumnSettings __ctrl) {
            Infragistics.Web.UI.GridControls.SortingColumnSetting __ctrl1 = this.__BuildControl__control79();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Sorting by one column at a time. Sorting by a new column replaces the previous sort.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Sorting __BuildControl__control77() {
            Infragistics.Web.UI.GridControls.Sorting __ctrl = new Infragistics.Web.UI.GridControls.Sorting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.SortingMode = Infragistics.Web.UI.GridControls.SortingMode.Single;
            #line default
            #line hidden
            this.__BuildControl__control78(__ctrl.ColumnSettings);
            return __ctrl;
        }
        
        /// <summary>
        /// Keeps the Select column editable, so its check boxes can be toggled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control84() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ReadOnly = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ColumnSetting)(__ctrl)).ColumnKey = "Select";
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Makes SampleID read-only. The key must match the column key exactly, including its case.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control85() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ReadOnly = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ColumnSetting)(__ctrl)).ColumnKey = "SampleID";
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Makes Status read-only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control86() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ReadOnly = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ColumnSetting)(__ctrl)).ColumnKey = "Status";
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Makes the column keyed Location code read-only. That is the FR_LOCCODE field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control87() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ReadOnly = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ColumnSetting)(__ctrl)).ColumnKey = "Location code";
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Makes Submitted read-only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control88() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ReadOnly = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ColumnSetting)(__ctrl)).ColumnKey = "Submitted";
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Makes Collected read-only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control89() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ReadOnly = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ColumnSetting)(__ctrl)).ColumnKey = "Collected";
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Makes the column keyed Location Description (DSCR) read-only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control90() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ReadOnly = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ColumnSetting)(__ctrl)).ColumnKey = "Location Description (DSCR)";
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Adds one editing setting per gridSample column key. Only Select is writable, so the
        /// check box is the only cell a user can change.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control83(Infragistics.Web.UI.GridControls.EditingColumnSettings __ctrl) {
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl1 = this.__BuildControl__control84();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl2 = this.__BuildControl__control85();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl2);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl3 = this.__BuildControl__control86();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl3);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl4 = this.__BuildControl__control87();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl4);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl5 = this.__BuildControl__control88();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl5);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl6 = this.__BuildControl__control89();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl6);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl7 = this.__BuildControl__control90();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl7);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Cell editing carries the per-column read-only settings. It is filled before being
        /// returned, so it is complete when added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.CellEditing __BuildControl__control82() {
            Infragistics.Web.UI.GridControls.CellEditing __ctrl = new Infragistics.Web.UI.GridControls.CellEditing();
            this.__BuildControl__control83(__ctrl.ColumnSettings);
            return __ctrl;
        }
        
        /// <summary>
        /// Adds cell editing as the only editing behavior.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control81(Infragistics.Web.UI.GridControls.EditingBehaviorCollection __ctrl) {
            Infragistics.Web.UI.GridControls.CellEditing __ctrl1 = this.__BuildControl__control82();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// EditingCore holds the editing behaviors. It joins the grid's behavior list in
        /// __BuildControl__control72.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingCore __BuildControl__control80() {
            Infragistics.Web.UI.GridControls.EditingCore __ctrl = new Infragistics.Web.UI.GridControls.EditingCore();
            this.__BuildControl__control81(__ctrl.Behaviors);
            return __ctrl;
        }
        
        /// <summary>
        /// Turns filtering off for the Select column. The data columns keep the default filtering
        /// setting.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting __BuildControl__control93() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting __ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Enabled = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.GridControls.ColumnSetting)(__ctrl)).ColumnKey = "Select";
            #line default
            #line hidden
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control92(Infragistics.Web.UI.GridControls.ColumnFilteringSettings __ctrl) {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting __ctrl1 = this.__BuildControl__control93();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Filtering whose only setting is the one for Select.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Filtering __BuildControl__control91() {
            Infragistics.Web.UI.GridControls.Filtering __ctrl = new Infragistics.Web.UI.GridControls.Filtering();
            this.__BuildControl__control92(__ctrl.ColumnSettings);
            return __ctrl;
        }
        
        /// <summary>
        /// Adds seven gridSample behaviors in order: paging, activation, selection, resizing,
        /// sorting, editing and filtering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control72(Infragistics.Web.UI.GridControls.Behaviors __ctrl) {
            Infragistics.Web.UI.GridControls.Paging __ctrl1 = this.__BuildControl__control73();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.Activation __ctrl2 = this.__BuildControl__control74();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl2);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.Selection __ctrl3 = this.__BuildControl__control75();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl3);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.ColumnResizing __ctrl4 = this.__BuildControl__control76();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl4);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.Sorting __ctrl5 = this.__BuildControl__control77();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl5);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.EditingCore __ctrl6 = this.__BuildControl__control80();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl6);
            #line default
            #line hidden
            Infragistics.Web.UI.GridControls.Filtering __ctrl7 = this.__BuildControl__control91();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl7);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the sample grid. Unlike gridCriteria, it keeps its data in view state, so rows
        /// survive postbacks such as paging without being bound again. DataKeyFields names SAMPLEID
        /// as the field that identifies a row. AJAX is off and no columns are generated.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.WebDataGrid __BuildControlgridSample() {
            Infragistics.Web.UI.GridControls.WebDataGrid __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            #line default
            #line hidden
            this.gridSample = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ID = "gridSample";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(99.80000305175781D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.AutoGenerateColumns = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.EnableDataViewState = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.EnableAjax = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(__ctrl)).StyleSetName = "Default";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(__ctrl)).DataKeyFields = "SAMPLEID";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.AltItemCssClass = "RowAlternateStyleDefault";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ItemCssClass = "RowStyleDefault";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.HeaderCaptionCssClass = "HeaderStyleDefault Border_Left";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "overflow: no-display");
            #line default
            #line hidden
            // Columns are added before behaviors. The sorting, editing and filtering settings
            // refer to column keys such as Select and SampleID, so renaming a column key means
            // changing those settings too.
            this.__BuildControl__control61(__ctrl.Columns);
            this.__BuildControl__control71(__ctrl.ClientEvents);
            this.__BuildControl__control72(__ctrl.Behaviors);
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Runs on the server after a page change. It is the only server event tied to paging
            // here.
            __ctrl.PageIndexChanged += new Infragistics.Web.UI.GridControls.PageIndexChangedHandler(this.gridSample_PageIndexChanged1);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Runs on the server after the Select column's header check box is clicked.
            __ctrl.HeaderCheckBoxClicked += new Infragistics.Web.UI.GridControls.HeaderCheckBoxClickedEventHandler(this.gridSample_HeaderCheckBoxClicked);
            #line default
            #line hidden
            #line 23009 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // 23009 + 8354 = 31363, where __BuildControl__control94 begins.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 23009, 8354, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Opens a table below the grid, with a left-aligned cell for ChkSelectAll, btnSelect and
        /// SelectedChkVal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control94() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        <ta" +
                    "ble class=\"TableStyle\">\r\n                                                     " +
                    "       <tr>\r\n                                                                " +
                    "            <td align=\"left\">\r\n                                               " +
                    "                 ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 31363 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 31363, 367, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Select All check box. It has a client OnClick calling ChkHeadClick() and AutoPostBack,
        /// which raises ChkSelectAll_CheckedChanged when its state changes. It starts disabled and
        /// unchecked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlChkSelectAll() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            #line default
            #line hidden
            this.ChkSelectAll = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "ChkSelectAll";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.AutoPostBack = true;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "LabelCss";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Browsers do not post a disabled check box. While disabled, it reports unchecked on
            // postback whatever it showed before.
            __ctrl.Enabled = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Text = "Select All";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("OnClick", "ChkHeadClick()");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CheckedChanged += new System.EventHandler(this.ChkSelectAll_CheckedChanged);
            #line default
            #line hidden
            #line 31730 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 31730, 373, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control95() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                            ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 32103 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 32103, 86, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// A button hidden with visibility hidden and zero size, so it cannot be clicked on screen.
        /// A postback through it raises btnSelect_Click with validation skipped. Its caption Button
        /// is never visible.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnSelect() {
            System.Web.UI.WebControls.Button __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.Button();
            #line default
            #line hidden
            this.btnSelect = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "btnSelect";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Text = "Button";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "visibility: hidden; height: 0px; width: 0px");
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Click += new System.EventHandler(this.btnSelect_Click);
            #line default
            #line hidden
            #line 32189 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 32189, 250, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control96() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                            ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 32439 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 32439, 86, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// A hidden field with no initial value. Whatever the browser puts in it comes back on the
        /// next postback, and SelectedChkVal.Value then holds it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField __BuildControlSelectedChkVal() {
            System.Web.UI.WebControls.HiddenField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.HiddenField();
            #line default
            #line hidden
            this.SelectedChkVal = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "SelectedChkVal";
            #line default
            #line hidden
            #line 32525 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 32525, 54, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the left cell and opens a right-aligned cell for LblSampleFound.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control97() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n" +
                    "                                        " +
                    "                                        </td>\r\n" +
                    "                                        " +
                    "                                        <td align=\"right\">\r\n" +
                    "                                        " +
                    "                                            ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 32579 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 32579, 273, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// A label with no initial text, styled LabelCss. It stays blank until code sets its Text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlLblSampleFound() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.Label();
            #line default
            #line hidden
            this.LblSampleFound = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "LblSampleFound";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.CssClass = "LabelCss";
            #line default
            #line hidden
            #line 32852 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 32852, 78, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the right cell, the row and the table that __BuildControl__control94 opened.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control98() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                            " +
                    "    </td>\r\n                                                                 " +
                    "       </tr>\r\n                                                               " +
                    "     </table>\r\n                                                            " +
                    "        ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 32930 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 32930, 326, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// A second hidden field, placed after the table. Its value round-trips through the form
        /// like SelectedChkVal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhdnSelectAll() {
            System.Web.UI.WebControls.HiddenField __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.WebControls.HiddenField();
            #line default
            #line hidden
            this.hdnSelectAll = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "hdnSelectAll";
            #line default
            #line hidden
            #line 33256 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 33256, 52, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Whitespace at the end of UpdatePanel2's content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control99() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 33308 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 33308, 70, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fills UpdatePanel2's template in render order: gridSample, then a table holding
        /// ChkSelectAll, btnSelect and SelectedChkVal on the left and LblSampleFound on the right,
        /// then hdnSelectAll. Thirteen children alternate between literal and server controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control59(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control60();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            Infragistics.Web.UI.GridControls.WebDataGrid __ctrl2 = this.__BuildControlgridSample();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control94();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.CheckBox __ctrl4 = this.__BuildControlChkSelectAll();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5 = this.__BuildControl__control95();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.Button __ctrl6 = this.__BuildControlbtnSelect();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.LiteralControl __ctrl7 = this.__BuildControl__control96();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.HiddenField __ctrl8 = this.__BuildControlSelectedChkVal();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.LiteralControl __ctrl9 = this.__BuildControl__control97();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.WebControls.Label __ctrl10 = this.__BuildControlLblSampleFound();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.LiteralControl __ctrl11 = this.__BuildControl__control98();
            __parser.AddParsedSubObject(__ctrl11);
            System.Web.UI.WebControls.HiddenField __ctrl12 = this.__BuildControlhdnSelectAll();
            __parser.AddParsedSubObject(__ctrl12);
            System.Web.UI.LiteralControl __ctrl13 = this.__BuildControl__control99();
            __parser.AddParsedSubObject(__ctrl13);
        }
        
        /// <summary>
        /// Builds the sample update panel, with content from __BuildControl__control59.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanel2() {
            System.Web.UI.UpdatePanel __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.UpdatePanel();
            #line default
            #line hidden
            this.UpdatePanel2 = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control59));
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "UpdatePanel2";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Conditional mode: an asynchronous postback re-renders this panel only when it is
            // triggered, for example by ChkSelectAll or btnSelect inside it, or when code calls
            // Update.
            __ctrl.UpdateMode = System.Web.UI.UpdatePanelUpdateMode.Conditional;
            #line default
            #line hidden
            #line 22773 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 22773, 10707, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the cell and row of Table1 that __BuildControl__control58 opened.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control100() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                            </td>\r\n      " +
                    "                                  </tr>\r\n                                    " +
                    "                    ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 33480 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 33480, 188, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes Table1. It is added right after __BuildControl__control100, with no server
        /// control between them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control101() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                                    </table>\r\n              " +
                    "                  ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 34627 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 34627, 112, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fills the sample pane: the Table1 opening, UpdatePanel2, and the two closing literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control57(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control58();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.UpdatePanel __ctrl2 = this.__BuildControlUpdatePanel2();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control100();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.LiteralControl __ctrl4 = this.__BuildControl__control101();
            __parser.AddParsedSubObject(__ctrl4);
        }
        
        /// <summary>
        /// Builds the second pane of WebSplitterRightPen, sized at 69% with the same grey as the
        /// criteria pane.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.LayoutControls.SplitterPane __BuildControl__control56() {
            Infragistics.Web.UI.LayoutControls.SplitterPane __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.LayoutControls.SplitterPane();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.Framework.ControlObject)(__ctrl)).Template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control57));
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Size = new System.Web.UI.WebControls.Unit(69D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).BackColor = System.Drawing.Color.FromArgb(236, 237, 237);
            #line default
            #line hidden
            #line 22346 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 22346, 12474, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// The criteria pane is added first and the sample pane second. The splitter shows panes in
        /// the order they are added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control21(Infragistics.Web.UI.LayoutControls.SplitterPaneCollection __ctrl) {
            Infragistics.Web.UI.LayoutControls.SplitterPane __ctrl1 = this.__BuildControl__control22();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
            Infragistics.Web.UI.LayoutControls.SplitterPane __ctrl2 = this.__BuildControl__control56();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl2);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the nested splitter inside the right-hand pane. Its orientation is Horizontal,
        /// while WebSplitterMain leaves orientation at its default. DynamicResize is false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.LayoutControls.WebSplitter __BuildControlWebSplitterRightPen() {
            Infragistics.Web.UI.LayoutControls.WebSplitter __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.LayoutControls.WebSplitter();
            #line default
            #line hidden
            this.WebSplitterRightPen = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ID = "WebSplitterRightPen";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Orientation = System.Web.UI.WebControls.Orientation.Horizontal;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DynamicResize = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(99.5999984741211D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Height = new System.Web.UI.WebControls.Unit(99.5999984741211D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            // Adds both panes to the splitter's own Panes collection after the splitter's
            // properties are set.
            this.__BuildControl__control21(__ctrl.Panes);
            #line 11145 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // 11145 + 23786 = 34931, where the trailing literal __BuildControl__control102 begins.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 11145, 23786, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Whitespace after WebSplitterRightPen inside the right-hand pane.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control102() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                                ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 34931 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 34931, 34, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fills the right-hand pane of WebSplitterMain: whitespace, WebSplitterRightPen,
        /// whitespace.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control19(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control20();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            Infragistics.Web.UI.LayoutControls.WebSplitter __ctrl2 = this.__BuildControlWebSplitterRightPen();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control102();
            __parser.AddParsedSubObject(__ctrl3);
        }
        
        /// <summary>
        /// Builds the right-hand pane of WebSplitterMain, 84% wide, with content from
        /// __BuildControl__control19.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.LayoutControls.SplitterPane __BuildControl__control18() {
            Infragistics.Web.UI.LayoutControls.SplitterPane __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.LayoutControls.SplitterPane();
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((Infragistics.Web.UI.Framework.ControlObject)(__ctrl)).Template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control19));
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ClientIDMode = System.Web.UI.ClientIDMode.Predictable;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Size = new System.Web.UI.WebControls.Unit(84D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            #line 10987 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 10987, 24043, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// The sidebar pane is added first, then the pane holding the nested splitter, giving the
        /// left-to-right order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control4(Infragistics.Web.UI.LayoutControls.SplitterPaneCollection __ctrl) {
            Infragistics.Web.UI.LayoutControls.SplitterPane __ctrl1 = this.__BuildControl__control5();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl1);
            #line default
            #line hidden
            Infragistics.Web.UI.LayoutControls.SplitterPane __ctrl2 = this.__BuildControl__control18();
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.Add(__ctrl2);
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the outer splitter that divides the dialog into the sidebar and the working area.
        /// DynamicResize is false, and width and height are 99.6%.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.LayoutControls.WebSplitter __BuildControlWebSplitterMain() {
            Infragistics.Web.UI.LayoutControls.WebSplitter __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new Infragistics.Web.UI.LayoutControls.WebSplitter();
            #line default
            #line hidden
            this.WebSplitterMain = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).TemplateControl = this;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.Control)(__ctrl)).ID = "WebSplitterMain";
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.DynamicResize = false;
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(99.5999984741211D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Height = new System.Web.UI.WebControls.Unit(99.5999984741211D, System.Web.UI.WebControls.UnitType.Percentage);
            #line default
            #line hidden
            // Panes are added after the splitter's own properties, and both come from
            // __BuildControl__control4.
            this.__BuildControl__control4(__ctrl.Panes);
            #line 5740 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // 5740 + 29369 = 35109, where __BuildControl__control103 begins. The splitter's span
            // reaches exactly to the closing markup.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 5740, 29369, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the TDMAIN cell, its row and containertable, balancing __BuildControl__control3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control103() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            #line 35109 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 35109, 66, true});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Fills UpdatePanel1's template: the outer table opening, WebSplitterMain, and the closing
        /// markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control2(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            Infragistics.Web.UI.LayoutControls.WebSplitter __ctrl2 = this.__BuildControlWebSplitterMain();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control103();
            __parser.AddParsedSubObject(__ctrl3);
        }
        
        /// <summary>
        /// Builds the outermost update panel. It sets no UpdateMode, so the default Always applies
        /// and the panel re-renders on every asynchronous postback. When it re-renders, the
        /// Conditional panels nested inside it are refreshed with it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl = new System.Web.UI.UpdatePanel();
            #line default
            #line hidden
            this.UpdatePanel1 = __ctrl;
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control2));
            #line default
            #line hidden
            #line 1 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            __ctrl.ID = "UpdatePanel1";
            #line default
            #line hidden
            #line 5390 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // 5390 + 29823 = 35213, the position of the final CRLF written in __Render__control1.
            // The panel's span ends where that last write begins.
            __PageInspector_SetTraceData(new object[] {__ctrl, null, 5390, 29823, false});
            #line default
            #line hidden
            return __ctrl;
        }
        
        /// <summary>
        /// Adds UpdatePanel1 as the only child of this control, so it is always Controls[0].
        /// __Render__control1 depends on that index; adding another child before it would change
        /// which control is rendered there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(resultsentry_usercontrols_sampledialogueforresult_ascx __ctrl) {
            System.Web.UI.UpdatePanel __ctrl1 = this.__BuildControlUpdatePanel1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Building the panel calls none of the templates yet. The nested controls are created
            // when each template is instantiated later in the page life cycle.
            __parser.AddParsedSubObject(__ctrl1);
        }
        
        #line 612 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
        /// <summary>
        /// Writes the whole output of the control. Static text is interleaved with client-side
        /// names of gridSample and btnViewSelection1 and a translated caption, followed by the
        /// control tree and a final CRLF. The tracing numbers chain without gaps: 612 + 975 = 1587,
        /// 1587 + 24 = 1611, and so on, until 5375 + 15 = 5390, which is where UpdatePanel1's span
        /// begins.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 612 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Each written chunk is wrapped in a begin and end tracing call. With no helper found,
            // both calls do nothing.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        612,
                        975,
                        true});
            #line 612 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Writes 975 characters of the shared resource starting at offset 0. The slices follow
            // one another: 0 + 975 = 975 is where the next one starts.
            this.WriteUTF8ResourceString(__w, 0, 975, true);
            #line 612 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            #line 1587 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        1587,
                        24,
                        false});
            #line 1587 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // gridSample is assigned while UpdatePanel2's template is built, and render reads it
            // here. If the templates had not been instantiated, this would fail.
            __w.Write(this.gridSample.ClientID);
            #line 1587 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            #line 1611 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        1611,
                        1030,
                        true});
            #line 1611 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Writes 1030 characters from offset 975, ending at 2005, the next slice's offset.
            this.WriteUTF8ResourceString(__w, 975, 1030, true);
            #line 1611 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            #line 2641 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        2641,
                        24,
                        false});
            #line 2641 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // UniqueID is the name the control uses in posted form data, while ClientID is its id
            // attribute. The separators in the two can differ, so each is written where the markup
            // needs that form.
            __w.Write(this.gridSample.UniqueID);
            #line 2641 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            #line 2665 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        2665,
                        958,
                        true});
            #line 2665 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Writes 958 characters from offset 2005. 2005 + 958 = 2963, the next offset.
            this.WriteUTF8ResourceString(__w, 2005, 958, true);
            #line 2665 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            #line 3623 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        3623,
                        38,
                        false});
            #line 3623 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Writes the browser id of the hidden btnViewSelection1, which the static markup
            // around it can then use.
            __w.Write(this.btnViewSelection1.ClientID);
            #line 3623 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            #line 3661 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        3661,
                        1643,
                        true});
            #line 3661 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // The last resource slice: 1643 characters from offset 2963, ending at 4606.
            this.WriteUTF8ResourceString(__w, 2963, 1643, true);
            #line 3661 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            #line 5304 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        5304,
                        71,
                        false});
            #line 5304 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Writes the result of UICommonFunctions.GetI18NString called with 10213 and the
            // English text Number of samples found.
            __w.Write(UICommonFunctions.GetI18NString(10213, "Number of samples found"));
            #line 5304 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            #line 5375 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        5375,
                        15,
                        true});
            #line 5375 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Literal closing tags written directly rather than from the resource block.
            __w.Write("</span>\r\n</p>\r\n");
            #line 5375 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            #line 5463 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // Renders the control tree at this point. parameterContainer is this control, and
            // Controls[0] is UpdatePanel1 as added by __BuildControlTree.
            parameterContainer.Controls[0].RenderControl(__w);
            #line 35213 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx",
                        35213,
                        2,
                        true});
            #line 35213 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            // A trailing CRLF after the control tree, the last thing this control writes.
            __w.Write("\r\n");
            #line 35213 "/LWWebTop/ResultsEntry/UserControls/SampleDialogueForResult.ascx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        #line default
        #line hidden
        
        /// <summary>
        /// Order matters. The base framework initializes first, the resource pointer is set before
        /// any render can read it, the tree is built, and only then is the render delegate
        /// installed, because that delegate renders Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the shared static block, starting at offset 0. The
            // WriteUTF8ResourceString offsets in __Render__control1 are measured from there.
            this.SetStringResourcePointer(global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx.__stringResource, 0);
            // Builds the tree for this instance. Each request's control gets its own copy of every
            // child control.
            this.__BuildControlTree(this);
            // Replaces default child rendering with __Render__control1. Children now render only
            // through its explicit Controls[0] call.
            this.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
    }
}
#pragma warning restore 1591
