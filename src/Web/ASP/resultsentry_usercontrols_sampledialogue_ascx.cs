/*
 * Builds a sample search dialog as a control tree, along with the routine that renders it. An
 * outer update panel holds a splitter. The splitter's narrow pane carries a search tree, and its
 * wide pane is split again into a criteria grid with query buttons and a paged sample grid.
 * FrameworkInitialize attaches a shared byte resource and then runs nested builder methods. Each
 * builder creates a control, stores it in a SampleDialogue field, configures it and appends it to
 * its parent in markup order. Rendering first writes script text that embeds hidden buttons'
 * client IDs, then draws the panel. Builders report to tracing helpers found by reflection, and
 * those calls are skipped when the helpers are absent.
 */
namespace ASP {
    using System;
    
    
    /// <summary>
    /// The class derives from SampleDialogue. The fields assigned below (LblSearchby,
    /// SteppedTreeView, gridCriteria, gridSample, the image buttons, the labels, the panels and the
    /// splitters) and the handlers wired to events (SteppedTreeView_SelectedNodeChanged,
    /// btnNewQuery_Click, btnSaveQuery1_Click, ChkSelectAll_CheckedChanged and others) must exist
    /// there with matching types and signatures. Renaming or retyping one of them in the base class
    /// means changing the matching line here, or this class no longer builds.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class resultsentry_usercontrols_sampledialogue_ascx : global::SampleDialogue {
        /// <summary>
        /// Static, so it is shared by every instance of the control within the application domain.
        /// It starts false, and the constructor sets it to true after the first instance has read
        /// the string resource. Later instances see true and skip the read entirely.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the object returned by ReadStringResource on the first construction and reused by
        /// every instance afterwards. FrameworkInitialize hands it to SetStringResourcePointer. The
        /// render method's WriteUTF8ResourceString calls then copy byte ranges out of it by offset
        /// and length, so it must be set before any rendering happens.
        /// </summary>
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public resultsentry_usercontrols_sampledialogue_ascx() {
            // Sets the app-relative virtual path of the markup this control represents. The field
            // is set before anything else in the constructor, so it is already in place when
            // ReadStringResource runs just below on the first construction.
            this.AppRelativeVirtualPath = "~/ResultsEntry/UserControls/SampleDialogue.ascx";
            // Only the first instance enters this branch. It reads the resource once and caches it
            // in the static field, so each later construction costs no resource read.
            if ((global::ASP.resultsentry_usercontrols_sampledialogue_ascx.@__initialized == false)) {
                global::ASP.resultsentry_usercontrols_sampledialogue_ascx.@__stringResource = this.ReadStringResource();
                // The flag is raised only after the resource field has been filled. Within one
                // thread, an instance that finds the flag true can therefore rely on the field
                // already holding the resource.
                global::ASP.resultsentry_usercontrols_sampledialogue_ascx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            // This markup opens the outer containertable, its row and the TDMAINDialog cell. The
            // closing tags come from the literal built by __BuildControl__control93, so the two
            // literals must stay first and last around WebSplitterMain. The #ECEDED background
            // matches the 236,237,237 BackColor given to the criteria and sample panes.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n        <table id=\"containertable\" class=\"containertable\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\"\r\n            style=\"width: 100%; height: 100%; background-color: #ECEDED;\">\r\n            <tr>\r\n                <td id=\"TDMAINDialog\" valign=\"top\" style=\"width: 100%; height: 100%;\">\r\n                    ");
            // Setting TemplateControl ties the literal to this user control. URL resolution and
            // template-relative lookups then treat it as part of this control rather than the
            // hosting page.
            @__ctrl.TemplateControl = this;
            // The tracing payload is the control, a null, two integers and a flag, passed
            // unchanged to the helper. Across this class the flag is true for literal markup
            // controls and false for server controls. Keep that pattern if a new control is added.
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    2256,
                    306,
                    true};
            // If the tracing helper could not be found when the type loaded, this call does
            // nothing. Building the control is unaffected either way.
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        /// <summary>
        /// Looks up the TraceHelpers type by its assembly-qualified name. Both throwOnError and
        /// ignoreCase are false, so a missing assembly yields null instead of an exception. When
        /// the type is found, GetMethod returns the public method with the given name, or null if
        /// there is none. Either null leaves the matching wrapper below as a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                // GetMethod with only a name searches public methods. A null result here is
                // handled the same way as a missing type, so only the presence of the method
                // decides whether tracing runs.
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Static initializers run once, when the type is first used. The helper is therefore
        /// resolved once per application domain, and a tracing assembly that appears later is not
        /// picked up until the domain restarts. Each initializer calls the static LoadHelper, so
        /// their textual order does not matter.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            // The null check is what makes tracing optional. Without it, every builder would throw
            // a NullReferenceException whenever the tracing assembly is absent.
            if ((global::ASP.resultsentry_usercontrols_sampledialogue_ascx.__PageInspector_SetTraceDataMethod != null)) {
                // Invoke receives a null target because the helper is static. The parameters array
                // must match the helper's parameter list in count and types, or reflection throws
                // at this call. The builders pass five elements and the render method passes five
                // for begin and one for end.
                global::ASP.resultsentry_usercontrols_sampledialogue_ascx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Resolved the same way as SetTraceData. It is used only by the render method, which calls
        /// it before writing each piece of output.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // The begin call receives the writer, a virtual path string, two integers and a flag.
            // It is skipped entirely when the helper was not found.
            if ((global::ASP.resultsentry_usercontrols_sampledialogue_ascx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.resultsentry_usercontrols_sampledialogue_ascx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Pairs with BeginRenderTracing. In the render method every begin call is followed by an
        /// end call before the next begin, so nested or unmatched tracing never occurs.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            // The end call receives only the writer, in a one-element array. The render method
            // builds a fresh array for every end call.
            if ((global::ASP.resultsentry_usercontrols_sampledialogue_ascx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.resultsentry_usercontrols_sampledialogue_ascx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            // This literal opens contenttable and its first cell with background #EBF6FF, then
            // starts a <strong> element. LblSearchby is placed next so its text renders bold. The
            // literal from __BuildControl__control8 closes the strong element, so the order of
            // these three children must not change.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    <table id=\"contenttable\" border=\"0\" align=\"left\" cellpadding=\"0\" cellspacing=\"0\">\r\n                                        <tr>\r\n                                            <td align=\"left\" bgcolor=\"#EBF6FF\" valign=\"top\" style=\"height: 20px\">\r\n                                                <strong>\r\n                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    2817,
                    392,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblSearchby() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // The base field is assigned before configuration so that base-class code reaches the
            // same instance that goes into the tree. Assigning a different instance later would
            // detach the field from what is rendered.
            this.LblSearchby = @__ctrl;
            @__ctrl.TemplateControl = this;
            // The theme's stylesheet skin is applied before any property is set here. Values
            // assigned on the following lines therefore override whatever the skin supplies, and
            // the skin only fills in what is left unset.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // The ID is what FindControl matches and what ClientID is built from. Changing it also
            // changes any script or lookup that depends on the rendered id.
            @__ctrl.ID = "LblSearchby";
            @__ctrl.Text = "Search for Samples by:";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    3209,
                    85,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the bold caption, its cell and its row, then opens the TreeViewTD cell that
            // receives SteppedTreeView. The literal from __BuildControl__control14 closes this
            // cell and the whole contenttable.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                </strong>\r\n                                            </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                            <td id=\"TreeViewTD\" align=\"left\" bgcolor=\"#EBF6FF\" valign=\"top\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    3294,
                    363,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.Style @__ctrl) {
            // Each of the five node-style helpers gets a style object already owned by the tree
            // view and sets only its CssClass, so all visual detail comes from the named
            // stylesheet classes. Hover, parent, leaf, selected and general node styles each get
            // their own class.
            @__ctrl.CssClass = "HoverNodeStyleCss";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.CssClass = "ParentNodeStyleCss";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.CssClass = "LeafNodeStyleCss";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control12(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.CssClass = "SelectedNodeStyleCss";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control13(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.CssClass = "NodeStyleCss";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TreeView @__BuildControlSteppedTreeView() {
            System.Web.UI.WebControls.TreeView @__ctrl;
            // The tree view is the only control in the narrow pane besides its caption. Its nodes
            // are not declared here, so whatever nodes it shows must be added by other code at run
            // time.
            @__ctrl = new System.Web.UI.WebControls.TreeView();
            this.SteppedTreeView = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SteppedTreeView";
            // The collapse and expand icons use relative paths, while the line images use an
            // app-root path starting with ~. Moving this control to another folder can therefore
            // change how the two relative icon paths resolve, but not the line image folder.
            @__ctrl.CollapseImageUrl = "../Images/Icon_Minus.gif";
            @__ctrl.CssClass = "TreeviewExplorer";
            @__ctrl.ExpandImageUrl = "../Images/Icon_Plus.gif";
            @__ctrl.LineImagesFolder = "~/TreeLineImages";
            // ShowLines draws connector lines between nodes using images taken from the
            // LineImagesFolder set just above.
            @__ctrl.ShowLines = true;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "overflow: no-display");
            // HoverNodeStyle and the other style properties return existing style objects. The
            // helpers mutate those objects in place instead of assigning new ones, which is why
            // each helper returns nothing.
            this.@__BuildControl__control9(@__ctrl.HoverNodeStyle);
            this.@__BuildControl__control10(@__ctrl.ParentNodeStyle);
            this.@__BuildControl__control11(@__ctrl.LeafNodeStyle);
            this.@__BuildControl__control12(@__ctrl.SelectedNodeStyle);
            this.@__BuildControl__control13(@__ctrl.NodeStyle);
            // SelectedNodeChanged fires on a postback after the user selects a different node. The
            // handler lives in the SampleDialogue base class.
            @__ctrl.SelectedNodeChanged += new System.EventHandler(this.SteppedTreeView_SelectedNodeChanged);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    3657,
                    1030,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the TreeViewTD cell, its row and contenttable, ending the markup begun by the
            // literal from __BuildControl__control7.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                        </tr>\r\n                                    </table>\r\n                                ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    4687,
                    178,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(System.Web.UI.Control @__ctrl) {
            // This template body fills the narrow splitter pane. It builds five children and
            // appends them in markup order: the opening literal, the caption label, the middle
            // literal, the tree view and the closing literal. Their order is the render order, so
            // reordering would break the HTML nesting the literals depend on.
            System.Web.UI.LiteralControl @__ctrl5 = this.@__BuildControl__control7();
            // The container is accessed through IParserAccessor. AddParsedSubObject adds each
            // child the same way the markup parser would, which for an ordinary container means
            // appending to its Controls collection.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6 = this.@__BuildControlLblSearchby();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.TreeView @__ctrl8 = this.@__BuildControlSteppedTreeView();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl9);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.LayoutControls.SplitterPane @__BuildControl__control5() {
            Infragistics.Web.UI.LayoutControls.SplitterPane @__ctrl;
            // The narrow pane of the main splitter. Its contents are not built here; the template
            // below defers them until the splitter instantiates the pane.
            @__ctrl = new Infragistics.Web.UI.LayoutControls.SplitterPane();
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((Infragistics.Web.UI.Framework.ControlObject)(@__ctrl)).Template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control6));
            // 15 percent of the main splitter goes to this pane, and the pane from
            // __BuildControl__control15 takes the other 85. The two add up to 100, so changing one
            // size should change the other to match.
            @__ctrl.Size = new System.Web.UI.WebControls.Unit(15, System.Web.UI.WebControls.UnitType.Percentage);
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).BackColor = System.Drawing.Color.FromArgb(((int)(235)), ((int)(246)), ((int)(255)));
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    2704,
                    2226,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace only. It keeps the rendered HTML indented between the pane boundary and
            // the nested splitter and has no effect on layout.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    5080,
                    38,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control21() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    5491,
                    54,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control23() {
            System.Web.UI.LiteralControl @__ctrl;
            // Opens table "am" at 99 percent width with 5px padding. The first row is a 1px spacer
            // spanning 4 columns, and the second row's left cell receives Label1. The four columns
            // here must line up with the four cells in the button row that follows the grid.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            <table id=\"am\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"padding: 5px; height: 100%;\"\r\n                                                                width=\"99%\">\r\n                                                                <tr>\r\n                                                                    <td colspan=\"4\" height=\"1px\">\r\n                                                                    </td>\r\n                                                                </tr>\r\n                                                                <tr>\r\n                                                                    <td align=\"left\">\r\n                                                                        ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    5702,
                    779,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLabel1() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.Label1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "Label1";
            // This is static caption text above the criteria grid. Unlike lblTotSamples, it is not
            // a value meant to be updated.
            @__ctrl.Text = "Stepped query criteria:";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    6481,
                    81,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control24() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the caption cell, adds an empty middle cell and opens a right-aligned cell.
            // That cell holds the total-samples caption and its count side by side.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td>\r\n                                                                    <td>\r\n                                                                    </td>\r\n                                                                    <td align=\"right\">\r\n                                                                        ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    6562,
                    386,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblTotSample() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblTotSample = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblTotSample";
            // The fixed caption sits next to lblTotSamples, which carries the changing number.
            @__ctrl.Text = "Total Samples:";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    6948,
                    78,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control25() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    7026,
                    74,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblTotSamples() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblTotSamples = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblTotSamples";
            // The count starts as "0" and shows that value until code elsewhere writes a real
            // total into Text.
            @__ctrl.Text = "0";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    7100,
                    66,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control26() {
            System.Web.UI.LiteralControl @__ctrl;
            // Ends the caption row and opens a row whose single cell spans all 4 columns, so
            // gridCriteria can stretch across the full table width.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td>\r\n                                                                </tr>\r\n                                                                <tr>\r\n                                                                    <td colspan=\"4\">\r\n                                                                        ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    7166,
                    376,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control28() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // Bound to the "Criteria Code" data column and hidden, so the value travels with each
            // row without a visible column. Its Key equals its data field name, so a lookup by key
            // uses the same text as the data source column.
            @__ctrl.DataFieldName = "Criteria Code";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "SQL Where";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Hidden = true;
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "Criteria Code";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control29() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // A hidden column that carries the "Table Name" value in each criteria row. Its header
            // text is empty because the column is never shown.
            @__ctrl.DataFieldName = "Table Name";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Hidden = true;
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "Table Name";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control30() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // The first visible column of the criteria grid, fixed at 150 pixels and keyed by the
            // same name as its data field.
            @__ctrl.DataFieldName = "Query Criteria";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "Query Criteria";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "Query Criteria";
            ((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(150, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control31() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // The second visible column, fixed at 80 pixels and keyed by the same name as its data
            // field.
            @__ctrl.DataFieldName = "No. Values";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "No. Values";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "No. Values";
            ((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control32() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // The third visible column. No width is set, so it takes the grid's default sizing
            // rather than a fixed pixel width.
            @__ctrl.DataFieldName = "SQL Where";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "SQL Where";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "SQL Where";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control33() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // Hidden and header-less, like the other hidden fields. It carries the "Criteria Type"
            // value with each row.
            @__ctrl.DataFieldName = "Criteria Type";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Hidden = true;
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "Criteria Type";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control34() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // Hidden and header-less. It carries the "Keyword" value with each row.
            @__ctrl.DataFieldName = "Keyword";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Hidden = true;
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "Keyword";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control35() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // Hidden and header-less. It carries the "ActFieldName" value with each row.
            @__ctrl.DataFieldName = "ActFieldName";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Hidden = true;
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "ActFieldName";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control27(Infragistics.Web.UI.GridControls.GridFieldCollection @__ctrl) {
            // Appends the eight criteria fields in order, and that order is the column index
            // order. Index 0 is Criteria Code, 2 is Query Criteria, 3 is No. Values and 4 is SQL
            // Where. Inserting a field shifts every later index, so any code that reads columns by
            // position would then read the wrong one.
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl10 = this.@__BuildControl__control28();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl10)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl11 = this.@__BuildControl__control29();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl11)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl12 = this.@__BuildControl__control30();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl12)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl13 = this.@__BuildControl__control31();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl13)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl14 = this.@__BuildControl__control32();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl14)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl15 = this.@__BuildControl__control33();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl15)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl16 = this.@__BuildControl__control34();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl16)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl17 = this.@__BuildControl__control35();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl17)));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Activation @__BuildControl__control37() {
            Infragistics.Web.UI.GridControls.Activation @__ctrl;
            // Activation is added with defaults. It gives the grid an active cell that the user
            // can move between.
            @__ctrl = new Infragistics.Web.UI.GridControls.Activation();
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control39(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            // Each of the six flag helpers sets CellSelectionChanged on the AutoPostBackFlags
            // object it is given. The Selection builder passes the same object to all six, so
            // together they leave that one flag true and a change of selected cell posts back.
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control40(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control41(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control42(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control43(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control44(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Selection @__BuildControl__control38() {
            Infragistics.Web.UI.GridControls.Selection @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Selection();
            // CellClickAction Row makes a click on any cell select its whole row. SelectType
            // Single means at most one row is selected at a time, so server code sees either no
            // selected row or exactly one.
            @__ctrl.CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Row;
            @__ctrl.RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;
            // All six calls receive the same AutoPostBackFlags instance, so their combined effect
            // is the CellSelectionChanged flag set on that instance.
            this.@__BuildControl__control39(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control40(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control41(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control42(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control43(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control44(@__ctrl.AutoPostBackFlags);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.ColumnResizing @__BuildControl__control45() {
            Infragistics.Web.UI.GridControls.ColumnResizing @__ctrl;
            // Column resizing is added with defaults, letting users drag column borders to change
            // widths.
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnResizing();
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control36(Infragistics.Web.UI.GridControls.Behaviors @__ctrl) {
            // The criteria grid gets three behaviors in this order: activation, single-row
            // selection and column resizing. It has no paging, sorting or filtering, unlike the
            // sample grid.
            Infragistics.Web.UI.GridControls.Activation @__ctrl18 = this.@__BuildControl__control37();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl18)));
            Infragistics.Web.UI.GridControls.Selection @__ctrl19 = this.@__BuildControl__control38();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl19)));
            Infragistics.Web.UI.GridControls.ColumnResizing @__ctrl20 = this.@__BuildControl__control45();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl20)));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.WebDataGrid @__BuildControlgridCriteria() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            // The base-class field now refers to this grid, which lets server code bind criteria
            // rows to it and read the selected row.
            this.gridCriteria = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "gridCriteria";
            // With automatic columns off, only the eight fields declared in
            // __BuildControl__control27 appear. Any other column in the bound data is ignored.
            @__ctrl.AutoGenerateColumns = false;
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).Height = new System.Web.UI.WebControls.Unit(120, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            // With the grid's own AJAX turned off, its interactions, including the selection
            // postback, use ordinary page postbacks.
            @__ctrl.EnableAjax = false;
            // Row data is not kept in view state. Code that needs rows on a postback must supply
            // the data source again, because the grid does not restore it by itself.
            @__ctrl.EnableDataViewState = false;
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(@__ctrl)).StyleSetName = "Default";
            // Row, alternating-row and header CSS classes are named explicitly. The sample grid
            // uses the same three class names, so both grids look alike.
            @__ctrl.AltItemCssClass = "RowAlternateStyleDefault";
            @__ctrl.ItemCssClass = "RowStyleDefault";
            @__ctrl.HeaderCaptionCssClass = "HeaderStyleDefault Border_Left";
            // Columns are filled before behaviors are added, and both collections are filled
            // before the grid is traced and returned to its parent.
            this.@__BuildControl__control27(@__ctrl.Columns);
            this.@__BuildControl__control36(@__ctrl.Behaviors);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    7542,
                    5545,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control46() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the grid row and opens a new row whose first cell centers a small nested
            // table. That table stacks btnNewQuery above btnDeleteQuery.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td>\r\n                                                                </tr>\r\n                                                                <tr>\r\n                                                                    <td align=\"center\">\r\n                                                                        <table>\r\n                                                                            <tr>\r\n                                                                                <td>\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    13087,
                    640,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnNewQuery() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // The new-query button posts back directly to btnNewQuery_Click. It has no client
            // script or hidden twin.
            this.btnNewQuery = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnNewQuery";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "New Query");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: pointer");
            // ImageButton raises Click with ImageClickEventArgs, which carry the click
            // coordinates. The handler therefore needs an ImageClickEventHandler signature, not a
            // plain EventHandler.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnNewQuery_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    13727,
                    219,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control47() {
            System.Web.UI.LiteralControl @__ctrl;
            // Ends the new-query row and starts the row below it, so the delete button sits
            // directly under the new-query button.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                </td>\r\n                                                                            </tr>\r\n                                                                            <tr>\r\n                                                                                <td>\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    13946,
                    424,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnDeleteQuery() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnDeleteQuery = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnDeleteQuery";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Delete Query");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: pointer");
            // The delete button, like the new-query button, posts back directly to its own server
            // handler, btnDeleteQuery_Click.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnDeleteQuery_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    14370,
                    228,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control48() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the first button column and opens the second centered column. Its nested
            // table holds the save and view-selection buttons side by side, each followed by its
            // hidden twin.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                </td>\r\n                                                                            </tr>\r\n                                                                        </table>\r\n                                                                    </td>\r\n                                                                    <td align=\"center\">\r\n                                                                        <table>\r\n                                                                            <tr>\r\n                                                                                <td>\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    14598,
                    751,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnSaveQuery() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnSaveQuery = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSaveQuery";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Save Query");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            // This button has only client script and no server Click handler. The script calls
            // OpenJQPopup with the SaveQuery page, two numbers, true and the name 'btnSaveQuery1'.
            // The render method's script maps that name to the rendered client id of the hidden
            // btnSaveQuery1, whose handler does the server work.
            @__ctrl.OnClientClick = "OpenJQPopup(\'../ResultsEntry/UserControls/SaveQuery.aspx\', 650, 550, true, \'" +
                "btnSaveQuery1\');";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: pointer");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    15349,
                    302,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control49() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace only, placed between a visible button and its hidden twin in the same
            // cell.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    15651,
                    86,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnSaveQuery1() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // The hidden twin of btnSaveQuery. It gets no alt text because it is never meant to be
            // seen or clicked directly.
            this.btnSaveQuery1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSaveQuery1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            // The 1 pixel size and the inline visibility:hidden plus display:none hide the twin.
            // Visible stays true, so the button still renders into the page and client script can
            // find and trigger it. Setting Visible to false instead would drop it from the output,
            // and the postback it exists for could not happen.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "visibility:hidden; display:none;");
            // The server side of the save action. This handler runs when the hidden twin posts
            // back.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnSaveQuery1_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    15737,
                    245,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control50() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the save cell, adds a 2px spacer cell and opens the cell that holds the
            // view-selection pair.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                </td>\r\n                                                                                <td width=\"2px\">\r\n                                                                                </td>\r\n                                                                                <td>\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    15982,
                    444,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnViewSelection() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnViewSelection = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnViewSelection";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "View Selection");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            // Follows the same pattern as the save button. The script opens SetValues.aspx through
            // OpenJQPopup and passes 'btnViewSelection1', which the render script maps to that
            // hidden button's client id.
            @__ctrl.OnClientClick = "OpenJQPopup(\'../ResultsEntry/UserControls/SetValues.aspx\', 650, 550, true, \'btnV" +
                "iewSelection1\');";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: pointer");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    16426,
                    403,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control51() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    16829,
                    86,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnViewSelection1() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // The hidden twin of btnViewSelection. It is kept in the page at 1 pixel and hidden
            // with CSS for the same reason as btnSaveQuery1.
            this.btnViewSelection1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnViewSelection1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "visibility:hidden; display:none;");
            // This handler runs when the hidden twin posts back, not when the visible View
            // Selection image is clicked.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnViewSelection1_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    16915,
                    253,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control52() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the second button column and opens the third. Its nested table stacks the
            // configure pair above the cancel button.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                </td>\r\n                                                                            </tr>\r\n                                                                        </table>\r\n                                                                    </td>\r\n                                                                    <td align=\"center\">\r\n                                                                        <table>\r\n                                                                            <tr>\r\n                                                                                <td>\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    17168,
                    751,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnConfigure() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnConfigure = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnConfigure";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Configure");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            // Uses the same pattern again, with Configure.aspx. The last argument 'btnConfigure1'
            // names the hidden twin whose client id the render script writes into its mapping.
            @__ctrl.OnClientClick = "OpenJQPopup(\'../ResultsEntry/UserControls/Configure.aspx\', 610, 495, true, \'btnC" +
                "onfigure1\');";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: pointer");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    17919,
                    301,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control53() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    18220,
                    86,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnConfigure1() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // The hidden twin for configure. It omits the border and alt attributes the other
            // twins set but is hidden the same way, with a 1 pixel size and CSS.
            this.btnConfigure1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnConfigure1";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "visibility:hidden; display:none;");
            // The server-side configure work is attached here, to the hidden twin, rather than to
            // the visible btnConfigure.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnConfigure1_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    18306,
                    146,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control54() {
            System.Web.UI.LiteralControl @__ctrl;
            // Ends the configure row and starts the row below it for the Cancel button.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                </td>\r\n                                                                            </tr>\r\n                                                                            <tr>\r\n                                                                                <td>\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    18452,
                    424,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnCancel() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnCancel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnCancel";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Cancel");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: pointer");
            // Cancel posts back directly to btnCancel_Click. It has no client script or twin.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    18876,
                    212,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control55() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the third column and opens the fourth and last cell of the row, completing
            // the 4 columns that the colspan=4 cells above assume.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                </td>\r\n                                                                            </tr>\r\n                                                                        </table>\r\n                                                                    </td>\r\n                                                                    <td>\r\n                                                                        ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    19088,
                    475,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnAsyncPostBackTrigger() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // This button renders with visibility collapse and zero width, so it takes no visible
            // space but stays in the page. Its client id is the first value the render method
            // writes into the script.
            this.btnAsyncPostBackTrigger = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnAsyncPostBackTrigger";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: pointer; visibility: collapse; width: 0px");
            // The handler runs whenever this invisible button is made to post back, for example
            // from script that has its client id.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnAsyncPostBackTrigger_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    19563,
                    238,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control56() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the button row and table "am", ending the markup opened by the literal from
            // __BuildControl__control23.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td>\r\n                                                                </tr>\r\n                                                            </table>\r\n                                                        ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    19801,
                    274,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control22(System.Web.UI.Control @__ctrl) {
            // This template body fills UpdatePanelCriteria with 29 children, alternating literal
            // markup with server controls. Each literal closes cells opened by the one before the
            // next control, so the append order must match the markup order exactly.
            System.Web.UI.LiteralControl @__ctrl21 = this.@__BuildControl__control23();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.WebControls.Label @__ctrl22 = this.@__BuildControlLabel1();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.LiteralControl @__ctrl23 = this.@__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.WebControls.Label @__ctrl24 = this.@__BuildControlLblTotSample();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.LiteralControl @__ctrl25 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl25);
            System.Web.UI.WebControls.Label @__ctrl26 = this.@__BuildControllblTotSamples();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.LiteralControl @__ctrl27 = this.@__BuildControl__control26();
            @__parser.AddParsedSubObject(@__ctrl27);
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl28 = this.@__BuildControlgridCriteria();
            @__parser.AddParsedSubObject(@__ctrl28);
            System.Web.UI.LiteralControl @__ctrl29 = this.@__BuildControl__control46();
            @__parser.AddParsedSubObject(@__ctrl29);
            System.Web.UI.WebControls.ImageButton @__ctrl30 = this.@__BuildControlbtnNewQuery();
            @__parser.AddParsedSubObject(@__ctrl30);
            System.Web.UI.LiteralControl @__ctrl31 = this.@__BuildControl__control47();
            @__parser.AddParsedSubObject(@__ctrl31);
            System.Web.UI.WebControls.ImageButton @__ctrl32 = this.@__BuildControlbtnDeleteQuery();
            @__parser.AddParsedSubObject(@__ctrl32);
            System.Web.UI.LiteralControl @__ctrl33 = this.@__BuildControl__control48();
            @__parser.AddParsedSubObject(@__ctrl33);
            System.Web.UI.WebControls.ImageButton @__ctrl34 = this.@__BuildControlbtnSaveQuery();
            @__parser.AddParsedSubObject(@__ctrl34);
            System.Web.UI.LiteralControl @__ctrl35 = this.@__BuildControl__control49();
            @__parser.AddParsedSubObject(@__ctrl35);
            System.Web.UI.WebControls.ImageButton @__ctrl36 = this.@__BuildControlbtnSaveQuery1();
            @__parser.AddParsedSubObject(@__ctrl36);
            System.Web.UI.LiteralControl @__ctrl37 = this.@__BuildControl__control50();
            @__parser.AddParsedSubObject(@__ctrl37);
            System.Web.UI.WebControls.ImageButton @__ctrl38 = this.@__BuildControlbtnViewSelection();
            @__parser.AddParsedSubObject(@__ctrl38);
            System.Web.UI.LiteralControl @__ctrl39 = this.@__BuildControl__control51();
            @__parser.AddParsedSubObject(@__ctrl39);
            System.Web.UI.WebControls.ImageButton @__ctrl40 = this.@__BuildControlbtnViewSelection1();
            @__parser.AddParsedSubObject(@__ctrl40);
            System.Web.UI.LiteralControl @__ctrl41 = this.@__BuildControl__control52();
            @__parser.AddParsedSubObject(@__ctrl41);
            System.Web.UI.WebControls.ImageButton @__ctrl42 = this.@__BuildControlbtnConfigure();
            @__parser.AddParsedSubObject(@__ctrl42);
            System.Web.UI.LiteralControl @__ctrl43 = this.@__BuildControl__control53();
            @__parser.AddParsedSubObject(@__ctrl43);
            System.Web.UI.WebControls.ImageButton @__ctrl44 = this.@__BuildControlbtnConfigure1();
            @__parser.AddParsedSubObject(@__ctrl44);
            System.Web.UI.LiteralControl @__ctrl45 = this.@__BuildControl__control54();
            @__parser.AddParsedSubObject(@__ctrl45);
            System.Web.UI.WebControls.ImageButton @__ctrl46 = this.@__BuildControlbtnCancel();
            @__parser.AddParsedSubObject(@__ctrl46);
            System.Web.UI.LiteralControl @__ctrl47 = this.@__BuildControl__control55();
            @__parser.AddParsedSubObject(@__ctrl47);
            System.Web.UI.WebControls.ImageButton @__ctrl48 = this.@__BuildControlbtnAsyncPostBackTrigger();
            @__parser.AddParsedSubObject(@__ctrl48);
            System.Web.UI.LiteralControl @__ctrl49 = this.@__BuildControl__control56();
            @__parser.AddParsedSubObject(@__ctrl49);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanelCriteria() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            // The base field is set before the template is attached, so code can reach the panel,
            // for example to call Update on it.
            this.UpdatePanelCriteria = @__ctrl;
            @__ctrl.TemplateControl = this;
            // Only the builder delegate is stored here. The panel runs __BuildControl__control22
            // when it instantiates its content, and that is when the grid and buttons come into
            // existence.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control22));
            @__ctrl.ID = "UpdatePanelCriteria";
            // With Conditional mode, an asynchronous postback refreshes this panel only when it is
            // triggered by the panel's own contents or when code calls Update. Otherwise the panel
            // keeps its previous client content.
            @__ctrl.UpdateMode = System.Web.UI.UpdatePanelUpdateMode.Conditional;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    5545,
                    14620,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control57() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace only, closing the indentation after the criteria update panel.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    20165,
                    50,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control20(System.Web.UI.Control @__ctrl) {
            // The template body for the criteria pane: whitespace, UpdatePanelCriteria, then
            // whitespace. All visible criteria content lives inside that update panel.
            System.Web.UI.LiteralControl @__ctrl50 = this.@__BuildControl__control21();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl50);
            System.Web.UI.UpdatePanel @__ctrl51 = this.@__BuildControlUpdatePanelCriteria();
            @__parser.AddParsedSubObject(@__ctrl51);
            System.Web.UI.LiteralControl @__ctrl52 = this.@__BuildControl__control57();
            @__parser.AddParsedSubObject(@__ctrl52);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.LayoutControls.SplitterPane @__BuildControl__control19() {
            Infragistics.Web.UI.LayoutControls.SplitterPane @__ctrl;
            // The first pane of the right-hand splitter, taking 30 percent. Its 236,237,237
            // background equals #ECEDED, the same color as the outer containertable.
            @__ctrl = new Infragistics.Web.UI.LayoutControls.SplitterPane();
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((Infragistics.Web.UI.Framework.ControlObject)(@__ctrl)).Template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control20));
            // 30 percent here plus the 70 percent of the sample pane in __BuildControl__control58
            // equals 100. Keep the two sizes complementary if either one changes.
            @__ctrl.Size = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Percentage);
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).BackColor = System.Drawing.Color.FromArgb(((int)(236)), ((int)(237)), ((int)(237)));
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    5362,
                    14934,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control60() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    20471,
                    54,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control62() {
            System.Web.UI.LiteralControl @__ctrl;
            // Opens Table1 at 99 percent width with 5px padding, and its first cell receives
            // gridSample.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            <table id=\"Table1\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"padding: 5px;\r\n                                                                height: 100%;\" width=\"99%\">\r\n                                                                <tr>\r\n                                                                    <td>\r\n                                                                        ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    20675,
                    455,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control64() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // The sample id column is 90 pixels wide. Its header reads "SampleID" while its key
            // and data field are "SampleId", so lookups must use the key spelling.
            @__ctrl.DataFieldName = "SampleId";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "SampleID";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "SampleId";
            ((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(90, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control65() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // The status column is 90 pixels wide, with key, header and data field all "Status".
            @__ctrl.DataFieldName = "Status";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "Status";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "Status";
            ((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(90, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control66() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // A location code column, 100 pixels wide, named the same for key, header and data
            // field.
            @__ctrl.DataFieldName = "FR_LOCCODE";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "FR_LOCCODE";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "FR_LOCCODE";
            ((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control67() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // The submitted column is 120 pixels wide, matching the collected column after it.
            @__ctrl.DataFieldName = "Submitted";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "Submitted";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "Submitted";
            ((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(120, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control68() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // The collected column is 120 pixels wide.
            @__ctrl.DataFieldName = "Collected";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "Collected";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "Collected";
            ((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(120, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control69() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // The last column has no width set, so it takes default sizing after the fixed
            // columns. Those fixed columns add up to 90+90+100+120+120 = 520 pixels.
            @__ctrl.DataFieldName = "LK Location Descript";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl)).Header)).Text = "LK Location Descript";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(@__ctrl)).Key = "LK Location Descript";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control63(Infragistics.Web.UI.GridControls.GridFieldCollection @__ctrl) {
            // Appends the six sample columns in order. All six are visible, so column index equals
            // display position: 0 is SampleId and 5 is the location description.
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl53 = this.@__BuildControl__control64();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl53)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl54 = this.@__BuildControl__control65();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl54)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl55 = this.@__BuildControl__control66();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl55)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl56 = this.@__BuildControl__control67();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl56)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl57 = this.@__BuildControl__control68();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl57)));
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl58 = this.@__BuildControl__control69();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridField)(@__ctrl58)));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Paging @__BuildControl__control71() {
            Infragistics.Web.UI.GridControls.Paging @__ctrl = new Infragistics.Web.UI.GridControls.Paging();
            // Each page shows at most 16 rows. For example, 40 rows give pages of 16, 16 and 8.
            // The NumericFirstLast pager shows page numbers along with first and last links, and
            // QuickPages is set to 4 for it.
            @__ctrl.PagerMode = Infragistics.Web.UI.GridControls.PagerMode.NumericFirstLast;
            @__ctrl.PageSize = 16;
            @__ctrl.QuickPages = 4;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Activation @__BuildControl__control72() {
            Infragistics.Web.UI.GridControls.Activation @__ctrl;
            // Activation is added with defaults, as in the criteria grid.
            @__ctrl = new Infragistics.Web.UI.GridControls.Activation();
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control74(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            // Each of the six flag helpers sets CellSelectionChanged on the one AutoPostBackFlags
            // object passed in, so a change of selected cell posts back.
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control75(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control76(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control77(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control78(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control79(Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags @__ctrl) {
            @__ctrl.CellSelectionChanged = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Selection @__BuildControl__control73() {
            Infragistics.Web.UI.GridControls.Selection @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Selection();
            // Single-row selection, with a click on a cell selecting its whole row, matching the
            // criteria grid's settings.
            @__ctrl.CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Row;
            @__ctrl.RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;
            this.@__BuildControl__control74(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control75(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control76(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control77(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control78(@__ctrl.AutoPostBackFlags);
            this.@__BuildControl__control79(@__ctrl.AutoPostBackFlags);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.ColumnResizing @__BuildControl__control80() {
            Infragistics.Web.UI.GridControls.ColumnResizing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnResizing();
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Sorting @__BuildControl__control81() {
            Infragistics.Web.UI.GridControls.Sorting @__ctrl = new Infragistics.Web.UI.GridControls.Sorting();
            // Multi sorting lets the user sort by more than one column at once instead of
            // replacing the previous sort.
            @__ctrl.SortingMode = Infragistics.Web.UI.GridControls.SortingMode.Multi;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.CellEditing @__BuildControl__control84() {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.CellEditing();
            // The cell editing behavior is present but turned off, so users cannot edit sample
            // cells in place.
            @__ctrl.Enabled = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control83(Infragistics.Web.UI.GridControls.EditingBehaviorCollection @__ctrl) {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl59 = this.@__BuildControl__control84();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl59)));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingCore @__BuildControl__control82() {
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingCore();
            // CellEditing sits inside the EditingCore's own Behaviors collection rather than the
            // grid's top-level one. EditingCore is itself added to the grid's behaviors later.
            this.@__BuildControl__control83(@__ctrl.Behaviors);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Filtering @__BuildControl__control85() {
            Infragistics.Web.UI.GridControls.Filtering @__ctrl;
            // Filtering is added with defaults, giving the sample grid column filters that the
            // criteria grid lacks.
            @__ctrl = new Infragistics.Web.UI.GridControls.Filtering();
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control70(Infragistics.Web.UI.GridControls.Behaviors @__ctrl) {
            // The sample grid gets seven behaviors in this order: paging, activation, selection,
            // column resizing, multi-column sorting, editing core with editing off, and filtering.
            Infragistics.Web.UI.GridControls.Paging @__ctrl60 = this.@__BuildControl__control71();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl60)));
            Infragistics.Web.UI.GridControls.Activation @__ctrl61 = this.@__BuildControl__control72();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl61)));
            Infragistics.Web.UI.GridControls.Selection @__ctrl62 = this.@__BuildControl__control73();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl62)));
            Infragistics.Web.UI.GridControls.ColumnResizing @__ctrl63 = this.@__BuildControl__control80();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl63)));
            Infragistics.Web.UI.GridControls.Sorting @__ctrl64 = this.@__BuildControl__control81();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl64)));
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl65 = this.@__BuildControl__control82();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl65)));
            Infragistics.Web.UI.GridControls.Filtering @__ctrl66 = this.@__BuildControl__control85();
            @__ctrl.Add(((Infragistics.Web.UI.GridControls.GridBehavior)(@__ctrl66)));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.WebDataGrid @__BuildControlgridSample() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            // The base field now refers to this grid, which server code binds sample rows to. No
            // height is set, so the grid's height follows its content, up to 16 rows per page.
            this.gridSample = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "gridSample";
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            // As with gridCriteria, data is not kept in view state and the grid's own AJAX is off.
            // Rows must be supplied again on postbacks that need them.
            @__ctrl.EnableDataViewState = false;
            @__ctrl.EnableAjax = false;
            // Only the six declared columns show, whatever other columns the data source holds.
            @__ctrl.AutoGenerateColumns = false;
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(@__ctrl)).StyleSetName = "Default";
            @__ctrl.AltItemCssClass = "RowAlternateStyleDefault";
            @__ctrl.ItemCssClass = "RowStyleDefault";
            @__ctrl.HeaderCaptionCssClass = "HeaderStyleDefault Border_Left";
            this.@__BuildControl__control63(@__ctrl.Columns);
            this.@__BuildControl__control70(@__ctrl.Behaviors);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    21130,
                    6200,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control86() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the grid cell and row, then opens a full-width inner table. Its left cell
            // holds the select-all checkbox and the scroll label.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    </td>\r\n                                                                </tr>\r\n                                                                <tr>\r\n                                                                    <td>\r\n                                                                        <table width=\"100%\">\r\n                                                                            <tr>\r\n                                                                                <td align=\"left\">\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    27330,
                    651,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlChkSelectAll() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.ChkSelectAll = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ChkSelectAll";
            // AutoPostBack makes each tick or untick post back at once, which raises
            // CheckedChanged on the server.
            @__ctrl.AutoPostBack = true;
            @__ctrl.CssClass = "LabelCss";
            // The checkbox starts disabled and not visible. With Visible false it is not rendered
            // at all until server code turns it on, and it stays unusable until Enabled is also
            // set.
            @__ctrl.Enabled = false;
            @__ctrl.Text = "Select All";
            @__ctrl.Visible = false;
            // This handler runs on the postback that AutoPostBack triggers.
            @__ctrl.CheckedChanged += new System.EventHandler(this.ChkSelectAll_CheckedChanged);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    27981,
                    364,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control87() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace only, between the checkbox and the scroll label in the same cell.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    28345,
                    86,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control88() {
            System.Web.UI.LiteralControl @__ctrl;
            // The literal "0" is the only child of lblScroll and supplies that label's initial
            // content.
            @__ctrl = new System.Web.UI.LiteralControl("0");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    28796,
                    1,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblScroll() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblScroll = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblScroll";
            // The background 255,255,192 is #FFFFC0, shown with a 1 pixel solid black border once
            // the label is made visible.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(255)), ((int)(255)), ((int)(192)));
            @__ctrl.BorderColor = System.Drawing.Color.Black;
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
            // With view state off, property changes made in one request are not carried into the
            // next. Code that shows this label or changes its content must do so again on every
            // request where that matters.
            @__ctrl.EnableViewState = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "position: relative;");
            // The label starts hidden and is not rendered until code sets Visible to true.
            @__ctrl.Visible = false;
            System.Web.UI.LiteralControl @__ctrl67 = this.@__BuildControl__control88();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The child literal is added through the label's own IParserAccessor. The label's
            // content therefore comes from markup-style parsing rather than a Text assignment.
            @__parser.AddParsedSubObject(@__ctrl67);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    28431,
                    378,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control89() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the left cell and opens a right-aligned cell for LblSampleFound.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                </td>\r\n                                                                                <td align=\"right\">\r\n                                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    28809,
                    273,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblSampleFound() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblSampleFound = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // No text is set, so the label renders empty until code fills it in. LabelCss styles
            // it the same way as the checkbox.
            @__ctrl.ID = "LblSampleFound";
            @__ctrl.CssClass = "LabelCss";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    29082,
                    78,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control90() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the inner table, its row and Table1, ending the markup opened by the literal
            // from __BuildControl__control62.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                                </td>\r\n                                                                            </tr>\r\n                                                                        </table>\r\n                                                                    </td>\r\n                                                                </tr>\r\n                                                            </table>\r\n                                                        ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    29160,
                    526,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control61(System.Web.UI.Control @__ctrl) {
            // The template body for UpdatePanel2 appends nine children in markup order: the grid,
            // the checkbox, the scroll label and the found-count label, separated by literals that
            // open and close their cells.
            System.Web.UI.LiteralControl @__ctrl52 = this.@__BuildControl__control62();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl52);
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl53 = this.@__BuildControlgridSample();
            @__parser.AddParsedSubObject(@__ctrl53);
            System.Web.UI.LiteralControl @__ctrl54 = this.@__BuildControl__control86();
            @__parser.AddParsedSubObject(@__ctrl54);
            System.Web.UI.WebControls.CheckBox @__ctrl55 = this.@__BuildControlChkSelectAll();
            @__parser.AddParsedSubObject(@__ctrl55);
            System.Web.UI.LiteralControl @__ctrl56 = this.@__BuildControl__control87();
            @__parser.AddParsedSubObject(@__ctrl56);
            System.Web.UI.WebControls.Label @__ctrl57 = this.@__BuildControllblScroll();
            @__parser.AddParsedSubObject(@__ctrl57);
            System.Web.UI.LiteralControl @__ctrl58 = this.@__BuildControl__control89();
            @__parser.AddParsedSubObject(@__ctrl58);
            System.Web.UI.WebControls.Label @__ctrl59 = this.@__BuildControlLblSampleFound();
            @__parser.AddParsedSubObject(@__ctrl59);
            System.Web.UI.LiteralControl @__ctrl60 = this.@__BuildControl__control90();
            @__parser.AddParsedSubObject(@__ctrl60);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel2() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            // The base field is set before the template is stored, so code can reach this panel,
            // for instance to force an update.
            this.UpdatePanel2 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control61));
            @__ctrl.ID = "UpdatePanel2";
            // Conditional mode, as with UpdatePanelCriteria. An asynchronous postback refreshes
            // the sample area only when its own contents trigger it or code calls Update.
            @__ctrl.UpdateMode = System.Web.UI.UpdatePanelUpdateMode.Conditional;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    20525,
                    9251,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control91() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace only, closing the indentation after UpdatePanel2.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    29776,
                    50,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control59(System.Web.UI.Control @__ctrl) {
            // The template body for the sample pane: whitespace, UpdatePanel2, whitespace.
            System.Web.UI.LiteralControl @__ctrl68 = this.@__BuildControl__control60();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl68);
            System.Web.UI.UpdatePanel @__ctrl69 = this.@__BuildControlUpdatePanel2();
            @__parser.AddParsedSubObject(@__ctrl69);
            System.Web.UI.LiteralControl @__ctrl70 = this.@__BuildControl__control91();
            @__parser.AddParsedSubObject(@__ctrl70);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.LayoutControls.SplitterPane @__BuildControl__control58() {
            Infragistics.Web.UI.LayoutControls.SplitterPane @__ctrl;
            // The second pane of the right-hand splitter. It takes 70 percent and shares the
            // #ECEDED background of the criteria pane.
            @__ctrl = new Infragistics.Web.UI.LayoutControls.SplitterPane();
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((Infragistics.Web.UI.Framework.ControlObject)(@__ctrl)).Template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control59));
            @__ctrl.Size = new System.Web.UI.WebControls.Unit(70, System.Web.UI.WebControls.UnitType.Percentage);
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).BackColor = System.Drawing.Color.FromArgb(((int)(236)), ((int)(237)), ((int)(237)));
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    20342,
                    9565,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(Infragistics.Web.UI.LayoutControls.SplitterPaneCollection @__ctrl) {
            // Adds the criteria pane and then the sample pane. Pane index 0 is the 30 percent
            // criteria area and index 1 is the 70 percent sample area.
            Infragistics.Web.UI.LayoutControls.SplitterPane @__ctrl17 = this.@__BuildControl__control19();
            @__ctrl.Add(@__ctrl17);
            Infragistics.Web.UI.LayoutControls.SplitterPane @__ctrl18 = this.@__BuildControl__control58();
            @__ctrl.Add(@__ctrl18);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.LayoutControls.WebSplitter @__BuildControlWebSplitterRightPen() {
            Infragistics.Web.UI.LayoutControls.WebSplitter @__ctrl;
            @__ctrl = new Infragistics.Web.UI.LayoutControls.WebSplitter();
            // The base field is set before configuration so base-class code sees the instance
            // placed in the tree.
            this.WebSplitterRightPen = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WebSplitterRightPen";
            // Horizontal orientation with dynamic resize divides the right side between its two
            // panes and lets them resize with the splitter.
            @__ctrl.Orientation = System.Web.UI.WebControls.Orientation.Horizontal;
            @__ctrl.DynamicResize = true;
            this.@__BuildControl__control18(@__ctrl.Panes);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    5118,
                    24900,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control92() {
            System.Web.UI.LiteralControl @__ctrl;
            // Whitespace only, after the nested splitter.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    30018,
                    34,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl15 = this.@__BuildControl__control17();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl15);
            Infragistics.Web.UI.LayoutControls.WebSplitter @__ctrl16 = this.@__BuildControlWebSplitterRightPen();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.LiteralControl @__ctrl17 = this.@__BuildControl__control92();
            @__parser.AddParsedSubObject(@__ctrl17);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.LayoutControls.SplitterPane @__BuildControl__control15() {
            Infragistics.Web.UI.LayoutControls.SplitterPane @__ctrl;
            // The wide pane of the main splitter, taking 85 percent to the narrow pane's 15. Its
            // ClientIDMode is set to Predictable, so client ids of controls inside it are formed
            // by that scheme.
            @__ctrl = new Infragistics.Web.UI.LayoutControls.SplitterPane();
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            ((Infragistics.Web.UI.Framework.ControlObject)(@__ctrl)).Template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control16));
            ((System.Web.UI.Control)(@__ctrl)).ClientIDMode = System.Web.UI.ClientIDMode.Predictable;
            @__ctrl.Size = new System.Web.UI.WebControls.Unit(85, System.Web.UI.WebControls.UnitType.Percentage);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    4960,
                    25157,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(Infragistics.Web.UI.LayoutControls.SplitterPaneCollection @__ctrl) {
            Infragistics.Web.UI.LayoutControls.SplitterPane @__ctrl3 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl3);
            Infragistics.Web.UI.LayoutControls.SplitterPane @__ctrl4 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl4);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.LayoutControls.WebSplitter @__BuildControlWebSplitterMain() {
            Infragistics.Web.UI.LayoutControls.WebSplitter @__ctrl;
            @__ctrl = new Infragistics.Web.UI.LayoutControls.WebSplitter();
            // The base field is set before configuration. The main splitter has no Orientation set
            // here, so it uses the splitter's default, and it resizes dynamically.
            this.WebSplitterMain = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WebSplitterMain";
            @__ctrl.DynamicResize = true;
            this.@__BuildControl__control4(@__ctrl.Panes);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    2562,
                    27634,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control93() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the TDMAINDialog cell, its row and containertable, completing the markup
            // opened by the literal from __BuildControl__control3.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            @__ctrl.TemplateControl = this;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    30196,
                    66,
                    true};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl2 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            Infragistics.Web.UI.LayoutControls.WebSplitter @__ctrl3 = this.@__BuildControlWebSplitterMain();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4 = this.@__BuildControl__control93();
            @__parser.AddParsedSubObject(@__ctrl4);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel @__ctrl;
            // UpdatePanel1 is given no UpdateMode, so it keeps the UpdatePanel default of Always,
            // unlike the two Conditional panels nested inside it.
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            // As with the inner panels, only the builder delegate is stored here, and the whole
            // dialog content is created when the panel instantiates its template.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control2));
            @__ctrl.ID = "UpdatePanel1";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    2183,
                    28117,
                    false};
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.resultsentry_usercontrols_sampledialogue_ascx @__ctrl) {
            // UpdatePanel1 is built and added as the only child of this control. The render method
            // depends on that, because it renders exactly Controls[0].
            System.Web.UI.UpdatePanel @__ctrl1 = this.@__BuildControlUpdatePanel1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // This delegate replaces the normal rendering of children. From here on, output comes
            // from __Render__control1 alone, and it decides what is written and where the panel
            // appears.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes a block of markup and script before the panel, mixing byte ranges from the shared
        /// resource, plain strings and the client ids of four buttons. It then renders UpdatePanel1
        /// and a final newline. Every piece is wrapped in a begin/end tracing pair that is skipped
        /// when the tracing helpers are missing.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] @__parameters = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    524,
                    389,
                    true};
            this.__PageInspector_BeginRenderTracing(@__parameters);
            // Copies 389 bytes starting at offset 0 of the resource attached in
            // FrameworkInitialize. The true flag marks the range as ASCII-only text.
            this.WriteUTF8ResourceString(@__w, 0, 389, true);
            object[] @__parameters1 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters1);
            object[] @__parameters2 = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    913,
                    44,
                    false};
            this.__PageInspector_BeginRenderTracing(@__parameters2);
            // ClientID is read during rendering, when the control already sits under its naming
            // containers. The written value therefore matches the id actually rendered on the
            // button, which a hard-coded name could not guarantee.
            @__w.Write(this.btnAsyncPostBackTrigger.ClientID);
            object[] @__parameters3 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters3);
            object[] @__parameters4 = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    957,
                    484,
                    true};
            this.__PageInspector_BeginRenderTracing(@__parameters4);
            // The second resource range starts at 389, right where the first ended, and covers 484
            // bytes, ending at offset 872. 389 + 484 = 873 is where the third range begins.
            this.WriteUTF8ResourceString(@__w, 389, 484, true);
            object[] @__parameters5 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters5);
            object[] @__parameters6 = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    1441,
                    34,
                    false};
            this.__PageInspector_BeginRenderTracing(@__parameters6);
            // Writes btnConfigure1's rendered id. The literal after it opens with a quote and
            // semicolon, which closes the quoted string this id sits inside.
            @__w.Write(this.btnConfigure1.ClientID);
            object[] @__parameters7 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters7);
            object[] @__parameters8 = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    1475,
                    100,
                    true};
            this.__PageInspector_BeginRenderTracing(@__parameters8);
            // Ends the previous branch's quoted value, closes that branch and opens the branch
            // taken when postBackButton equals 'btnViewSelection1'. It then starts a buttonName
            // assignment whose value is the id written next.
            @__w.Write("\';\r\n        }\r\n        else if (postBackButton == \'btnViewSelection1\') {\r\n            bu" +
                    "ttonName = \'");
            object[] @__parameters9 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters9);
            object[] @__parameters10 = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    1575,
                    38,
                    false};
            this.__PageInspector_BeginRenderTracing(@__parameters10);
            // Supplies the rendered id for the 'btnViewSelection1' branch. This is how the name
            // passed to OpenJQPopup by btnViewSelection becomes the real element id.
            @__w.Write(this.btnViewSelection1.ClientID);
            object[] @__parameters11 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters11);
            object[] @__parameters12 = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    1613,
                    96,
                    true};
            this.__PageInspector_BeginRenderTracing(@__parameters12);
            // Closes the previous value and branch and opens the branch for 'btnSaveQuery1'. Its
            // buttonName assignment again receives the id written next.
            @__w.Write("\';\r\n        }\r\n        else if (postBackButton == \'btnSaveQuery1\') {\r\n            buttonNa" +
                    "me = \'");
            object[] @__parameters13 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters13);
            object[] @__parameters14 = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    1709,
                    34,
                    false};
            this.__PageInspector_BeginRenderTracing(@__parameters14);
            // Supplies btnSaveQuery1's rendered id, the target matching the last argument in
            // btnSaveQuery's OnClientClick.
            @__w.Write(this.btnSaveQuery1.ClientID);
            object[] @__parameters15 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters15);
            object[] @__parameters16 = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    1743,
                    440,
                    true};
            this.__PageInspector_BeginRenderTracing(@__parameters16);
            // The third range starts at offset 873 and covers 440 bytes, through offset 1312. It
            // continues the script directly after the last embedded id.
            this.WriteUTF8ResourceString(@__w, 873, 440, true);
            object[] @__parameters17 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters17);
            // Controls[0] is UpdatePanel1, the only child added in __BuildControlTree, so the
            // script above always precedes the panel in the output. A child added to this control
            // later would not render unless this method were changed to include it.
            parameterContainer.Controls[0].RenderControl(@__w);
            object[] @__parameters18 = new object[] {
                    @__w,
                    "/LWWebTop/ResultsEntry/UserControls/SampleDialogue.ascx",
                    30300,
                    2,
                    true};
            this.__PageInspector_BeginRenderTracing(@__parameters18);
            // A trailing newline written after the panel, as the last output of the control.
            @__w.Write("\r\n");
            object[] @__parameters19 = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(@__parameters19);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base class initializes first. The resource pointer is set next, before the tree
            // is built and long before rendering, so the WriteUTF8ResourceString calls in
            // __Render__control1 have their bytes available.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.resultsentry_usercontrols_sampledialogue_ascx.@__stringResource, 0);
            // Builds the full control tree, starting at UpdatePanel1. The template-based parts are
            // filled in later, when each panel or pane instantiates its template.
            this.@__BuildControlTree(this);
        }
    }
}
