/*
 * Builds and renders the Sample Login page on top of the SampleLogin base class. The constructor
 * sets the page path and script timeout, and on the first instance only it fills a static string
 * resource and a list of file dependencies. FrameworkInitialize then points the page at that
 * resource, runs __BuildControlTree and registers the dependencies. __BuildControlTree binds the
 * master page and hands one delegate to each of the "head" and "ContentPlaceHolder3" placeholders,
 * so the __BuildControl methods run later, top-down: each creates one control, stores named ones
 * in base-class fields, wires their events to base-class handlers and attaches its children in
 * markup order. Every builder also reports its control to an optional trace helper, which does
 * nothing when its type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Reflection;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page handler for ~/SampleLogin/SampleLogin.aspx. It derives from SampleLogin, filling that
    /// class's control fields (LblLocationCode, DynamicUI, AvailTestGridView and the rest) and
    /// attaching that class's event handlers to the controls it creates. IRequiresSessionState is
    /// an empty marker interface that asks the framework for read-write session state on each
    /// request, and IHttpHandler is served by the ProcessRequest override at the end. The static
    /// fields below are shared by every instance of the page and are filled only once.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class samplelogin_samplelogin_aspx : SampleLogin, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guard for the one-time setup in the constructor. It is false until the first instance
        /// has read the string resource and built the dependency list, then true for the life of
        /// the application domain, so later instances skip that work and reuse __stringResource and
        /// __fileDependencies as they stand.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handle to the page's embedded string resource, as returned by ReadStringResource.
        /// FrameworkInitialize hands it to SetStringResourcePointer on every instance, and
        /// __RenderContent1 later copies slices of it to the output by offset and length through
        /// WriteUTF8ResourceString, so it must be set before any instance renders.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// The 24 dependency paths from the constructor, kept only in the wrapped form returned by
        /// GetWrappedFileDependencies. FrameworkInitialize registers this same object for every
        /// instance through AddWrappedFileDependencies, so the framework can track changes to the
        /// master page, the user controls and their code files.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Reflection handles for the three trace helper methods, filled by static field
        /// initializers that each call __PageInspector_LoadHelper once, before any instance exists.
        /// A handle is null when the helper type or method cannot be found; the three wrapper
        /// methods check for null first, so without the helper, tracing costs one null check per
        /// call and the page builds and renders the same way.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Handle for the method that closes a render trace span. __RenderContent1 calls it with
        /// only the writer after each piece it writes, pairing each call with a begin call.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Handle for the method that attaches position data to a built control. Almost every
        /// __BuildControl method that returns a markup control ends by passing that control to it
        /// through __PageInspector_SetTraceData.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Runs for every request that creates this page. AppRelativeVirtualPath and ScriptTimeout
        /// are set on each instance, while reading the resource and building the dependency list
        /// happen only while __initialized is false. Both static values must exist before
        /// FrameworkInitialize runs, and this is the only place that fills them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public samplelogin_samplelogin_aspx() {
            string[] dependencies;
            // The app-relative path the framework uses for this page and for resolving relative
            // paths; it is the same file listed as dependency 13 below.
            this.AppRelativeVirtualPath = "~/SampleLogin/SampleLogin.aspx";
            if ((global::ASP.samplelogin_samplelogin_aspx.@__initialized == false)) {
                // The resource is loaded before FrameworkInitialize runs, because that method
                // passes it to SetStringResourcePointer, and rendering the head content reads from
                // it.
                global::ASP.samplelogin_samplelogin_aspx.@__stringResource = this.ReadStringResource();
                // The array length must equal the number of entries assigned below: indexes 0
                // through 23 fill all 24 slots. Adding a dependency without growing the array
                // makes the next assignment throw IndexOutOfRangeException.
                dependencies = new string[24];
                // The list names the master page, each user control's .ascx and .ascx.cs file, and
                // the page's own .aspx and .aspx.cs. For example MessageBox.ascx sits at index 5
                // and its MessageBox.ascx.cs at index 9.
                dependencies[0] = "~/MasterPage/MasterPage.master";
                dependencies[1] = "~/UserControls/HorizontalHeader.ascx";
                dependencies[2] = "~/UserControls/SessionMessageBox.ascx.cs";
                dependencies[3] = "~/SampleLogin/SampleLogin.aspx.cs";
                dependencies[4] = "~/UserControls/SessionMessageBox.ascx";
                dependencies[5] = "~/UserControls/MessageBox.ascx";
                dependencies[6] = "~/SampleLogin/MsgConfirmationBox.ascx.cs";
                dependencies[7] = "~/UserControls/VerticalHeader.ascx.cs";
                dependencies[8] = "~/SampleLogin/DynamicUI.ascx.cs";
                dependencies[9] = "~/UserControls/MessageBox.ascx.cs";
                dependencies[10] = "~/UserControls/HorizontalFooter.ascx";
                dependencies[11] = "~/SampleLogin/GenerateReceiptTemplate.ascx";
                dependencies[12] = "~/MasterPage/MasterPage.master.cs";
                dependencies[13] = "~/SampleLogin/SampleLogin.aspx";
                dependencies[14] = "~/SampleLogin/BatchNumberModification.ascx.cs";
                dependencies[15] = "~/UserControls/VerticalHeader.ascx";
                dependencies[16] = "~/UserControls/HorizontalFooter.ascx.cs";
                dependencies[17] = "~/SampleLogin/FilterDataGrid.ascx.cs";
                dependencies[18] = "~/SampleLogin/FilterDataGrid.ascx";
                dependencies[19] = "~/SampleLogin/MsgConfirmationBox.ascx";
                dependencies[20] = "~/SampleLogin/BatchNumberModification.ascx";
                dependencies[21] = "~/UserControls/HorizontalHeader.ascx.cs";
                dependencies[22] = "~/SampleLogin/DynamicUI.ascx";
                dependencies[23] = "~/SampleLogin/GenerateReceiptTemplate.ascx.cs";
                // GetWrappedFileDependencies turns the plain path array into the framework's own
                // dependency object; only that object is kept, so the local array can be dropped
                // after this line.
                global::ASP.samplelogin_samplelogin_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, after both statics are filled, so an instance only skips the setup
                // once the resource and the dependency list are both in place.
                global::ASP.samplelogin_samplelogin_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds and is set on every instance, outside the
            // one-time guard. 30000000 seconds is about 347 days (30000000 / 86400 ≈ 347.2).
            this.Server.ScriptTimeout = 30000000;
        }
        
        #region Generated ContentPlaceHolder Methods 
        
        // Build Control Methods 
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // Builds the "head" placeholder content without any child controls. It installs a
            // render delegate instead, so when the container renders, __RenderContent1 writes the
            // whole head block directly to the output, mixing resource text with client IDs that
            // are known only at render time.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head content as five pieces in a fixed order: resource bytes 0 to 13365, the
        /// client ID of btnSelectAvail, resource bytes 13366 to 14602, the client ID of
        /// btnSelectTest, and a closing script literal. The traced starts chain, since each piece
        /// begins where the last one ended: 1389 + 13366 = 14755, 14755 + 29 = 14784, 14784 + 1237
        /// = 16021, 16021 + 28 = 16049.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Each piece is wrapped in a begin/end trace pair. The begin arguments are the writer,
            // the page path, a start position, a length and a flag: true for text copied from the
            // resource or written as a literal, false for the client IDs computed at render time.
            __PageInspector_BeginRenderTracing(((object[])(new object[] {
                        @__w,
                        "/LWWebTop/SampleLogin/SampleLogin.aspx",
                        1389,
                        13366,
                        true})));
            // Copies the first slice of the string resource, 13366 bytes starting at offset 0, to
            // the writer. The final true argument marks the slice as ASCII-only text, and the
            // offset and length must stay within the resource set by SetStringResourcePointer.
            this.WriteUTF8ResourceString(@__w, 0, 13366, true);
            __PageInspector_EndRenderTracing(((object[])(new object[] {
                        @__w})));
            __PageInspector_BeginRenderTracing(((object[])(new object[] {
                        @__w,
                        "/LWWebTop/SampleLogin/SampleLogin.aspx",
                        14755,
                        29,
                        false})));
            // Writes the rendered id of the hidden btnSelectAvail button, so the script in the
            // head can refer to it. btnSelectAvail is filled only when UpdatePanel4's content
            // template is built, so that must happen before the head renders; otherwise the field
            // is null and this line throws NullReferenceException.
            @__w.Write(this.btnSelectAvail.ClientID);
            __PageInspector_EndRenderTracing(((object[])(new object[] {
                        @__w})));
            __PageInspector_BeginRenderTracing(((object[])(new object[] {
                        @__w,
                        "/LWWebTop/SampleLogin/SampleLogin.aspx",
                        14784,
                        1237,
                        true})));
            // Second resource slice: it starts at 13366, immediately after the first slice, and
            // copies 1237 bytes, ending just before offset 14603 (13366 + 1237).
            this.WriteUTF8ResourceString(@__w, 13366, 1237, true);
            __PageInspector_EndRenderTracing(((object[])(new object[] {
                        @__w})));
            __PageInspector_BeginRenderTracing(((object[])(new object[] {
                        @__w,
                        "/LWWebTop/SampleLogin/SampleLogin.aspx",
                        16021,
                        28,
                        false})));
            // The same as the btnSelectAvail line, for btnSelectTest, whose field is filled when
            // UpdatePanel2's content template is built. Its traced span is 28 long, one shorter
            // than the 29 traced for btnSelectAvail.
            @__w.Write(this.btnSelectTest.ClientID);
            __PageInspector_EndRenderTracing(((object[])(new object[] {
                        @__w})));
            __PageInspector_BeginRenderTracing(((object[])(new object[] {
                        @__w,
                        "/LWWebTop/SampleLogin/SampleLogin.aspx",
                        16049,
                        186,
                        true})));
            // The closing literal begins with "');", which ends the quoted argument around the id
            // just written. It then clicks btnTemp only when it is not null, closes the open
            // braces, the HTML comment and the script element. The line ending on each line
            // matches the \r\n used in every literal on this page.
            @__w.Write("\');\r\n                        if (btnTemp != null)\r\n                            btnTem" +
                    "p.click();\r\n                    }\r\n                }\r\n            }\r\n        }// -" +
                    "->\r\n    </script>\r\n");
            __PageInspector_EndRenderTracing(((object[])(new object[] {
                        @__w})));
        }
        
        /// <summary>
        /// Looks up the trace helper type by its assembly-qualified name. Type.GetType is called
        /// with throwOnError and ignoreCase both false, so a missing assembly or type gives null
        /// rather than an exception, and the method returns null. If the type exists, GetMethod
        /// returns the public method named helperName, or null when there is none. It runs three
        /// times, from the static field initializers.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Micros" +
                    "oft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, " +
                    "PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                // GetMethod is given only a name, so it returns the public method of that name, or
                // null when there is none.
                return helperType.GetMethod(helperName);
            }
            // A null result turns the matching trace call into a no-op, because each wrapper
            // checks its handle before invoking.
            return null;
        }
        
        /// <summary>
        /// Forwards the arguments to the helper's static begin method through reflection; a null
        /// target is what Invoke expects for a static method. When the helper was not found the
        /// call is skipped, so rendering output does not depend on it.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.samplelogin_samplelogin_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.samplelogin_samplelogin_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the matching begin call. In __RenderContent1 the calls always
        /// come in begin/end pairs, one pair per piece written, and this method is given only the
        /// writer.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.samplelogin_samplelogin_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.samplelogin_samplelogin_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the whitespace literal that opens the ContentPlaceHolder3 content. Like each
        /// builder, it fills a five-slot array for SetTraceData: slot 0 the control, slot 1 left
        /// null, slot 2 a start position, slot 3 a length, and slot 4 true for literal text. The
        /// length 6 is the length of "\r\n    " (two line-break characters and four spaces), and
        /// 16336 + 6 = 16342 is the start given for the table that follows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            // Controls that are direct children of a template body, here the ContentPlaceHolder3
            // content, are tied to this page as their TemplateControl. Literals nested inside
            // table cells, such as the one in __BuildControl__control7, skip this line.
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16336;
            parameters[3] = 6;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern as the two render wrappers: a static helper invoked through reflection only
        /// when it was found. The array is passed to the helper as its argument list, so its five
        /// slots must match the helper's parameters, or Invoke throws
        /// TargetParameterCountException.
        /// </summary>
        private void @__PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.samplelogin_samplelogin_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.samplelogin_samplelogin_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Whitespace inside the 10-pixel spacer cell of the first row. The length 14 is "\r\n"
        /// plus 12 spaces, and 16492 + 14 = 16506. The cell's own span, 16467 + 44 = 16511, ends 5
        /// characters later, a pattern that repeats for every cell on the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16492;
            parameters[3] = 14;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the single spacer cell of the outer table's first row, with CSS class
        /// td_height_10 and one whitespace child. Attributes without a typed property, such as
        /// class, go through IAttributeAccessor.SetAttribute and render as written. Children are
        /// added through IParserAccessor.AddParsedSubObject, the same path the markup parser uses,
        /// so they keep markup order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_height_10");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control7();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16467;
            parameters[3] = 44;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the first row's cell collection. Row builders pass their Cells collection in
        /// rather than the row, so cells are added straight into the HtmlTableCellCollection, here
        /// just one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// First row of the outer table, holding one spacer cell. Its span 16449 + 77 = 16526
        /// encloses the cell's span 16467 to 16511, which is how the trace positions nest
        /// throughout the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control5(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16449;
            parameters[3] = 77;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before table2 in the full-width cell of the second row; 18 is "\r\n" plus 16
        /// spaces, and 16584 + 18 = 16602 is exactly where table2 starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16584;
            parameters[3] = 18;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace filling the narrow left cell of the location row: 26 is "\r\n" plus 24
        /// spaces, and 16730 + 26 = 16756, five characters short of the cell's end at 16707 + 54 =
        /// 16761.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16730;
            parameters[3] = 26;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Narrow first cell of the location row (class td_width_1) holding only whitespace. It
        /// keeps the location cell away from the left edge and carries no server logic.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control15() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_width_1");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control16();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16707;
            parameters[3] = 54;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens a borderless nested table and its first cell, where the location label goes. The
        /// length 170 covers that markup and its indentation, and 16835 + 170 = 17005 is exactly
        /// where LblLocationCode starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                            <table border=\"0\">\r\n                                <tr>\r\n                                    <td>\r\n                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16835;
            parameters[3] = 170;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label "Select Location Code :" stored in the base-class field LblLocationCode so code
        /// can change it. ApplyStyleSheetSkin runs before ID and Text are set, so the declared
        /// values override anything a style-sheet theme skin supplies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLblLocationCode() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblLocationCode = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblLocationCode";
            @__ctrl.Text = "Select Location Code :";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 17005;
            parameters[3] = 89;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the location label and UpdatePanel7: 17094 + 42 = 17136, the start of
        /// that panel's span.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 17094;
            parameters[3] = 42;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// First child of UpdatePanel7's template: 50 is "\r\n" plus 48 spaces, and 17265 + 50 =
        /// 17315 is the start of LocCodeLabel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control21() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 17265;
            parameters[3] = 50;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Bold label (inline font-weight: 700) with class select_list and empty text, used to show
        /// a location code as text. It sits inside UpdatePanel7, which starts with Visible false,
        /// so it renders only after code makes that panel visible. The Style attribute is written
        /// as given, next to the CssClass.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLocCodeLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LocCodeLabel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LocCodeLabel";
            @__ctrl.CssClass = "select_list";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "font-weight: 700");
            @__ctrl.Text = "";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 17315;
            parameters[3] = 165;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel7's template; 17480 + 46 = 17526, inside the panel
        /// span that ends at 17136 + 710 = 17846.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 17480;
            parameters[3] = 46;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel7: whitespace, LocCodeLabel, whitespace, in that order.
        /// It runs when the panel instantiates its template, not when __BuildControlUpdatePanel7
        /// runs, so the LocCodeLabel field stays null until then.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control20(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control21();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControlLocCodeLabel();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl3);
        }
        
        /// <summary>
        /// Async trigger naming the control "FilterDataGrid" and its RowSelected event. The ID is
        /// resolved at run time, so it must keep matching the ID set in
        /// __BuildControlFilterDataGrid, and that control must expose an event with this name, or
        /// the panel fails when it registers its triggers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.AsyncPostBackTrigger @__BuildControl__control24() {
            System.Web.UI.AsyncPostBackTrigger @__ctrl;
            @__ctrl = new System.Web.UI.AsyncPostBackTrigger();
            @__ctrl.ControlID = "FilterDataGrid";
            @__ctrl.EventName = "RowSelected";
            return @__ctrl;
        }
        
        /// <summary>
        /// UpdatePanel7 gets a single trigger, a RowSelected event from FilterDataGrid, which sits
        /// in UpdatePanel5 in the bottom bar.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control23(System.Web.UI.UpdatePanelTriggerCollection @__ctrl) {
            System.Web.UI.AsyncPostBackTrigger @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control24();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Creates UpdatePanel7, stores it, and gives it a template builder that wraps
        /// __BuildControl__control20. Visible starts false, so neither the panel nor LocCodeLabel
        /// is rendered until code-behind shows it. Once shown, a RowSelected event from
        /// FilterDataGrid posts back asynchronously and refreshes the panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel7() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel7 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control20));
            @__ctrl.ID = "UpdatePanel7";
            @__ctrl.Visible = false;
            this.@__BuildControl__control23(@__ctrl.Triggers);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 17136;
            parameters[3] = 710;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the first inner cell and opens the second; 17846 + 127 = 17973 is the start of
        /// UpdatePanel6.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control25() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    </td>\r\n                                    <td>\r\n                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 17846;
            parameters[3] = 127;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel6's template; 18086 + 50 = 18136 is where the hidden
        /// button starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control27() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 18086;
            parameters[3] = 50;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden server button (inline display: none) wired to button_Click. Unlike Visible =
        /// false, display: none still renders the input element, so client script can click it to
        /// post back and raise the server-side event.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbutton() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@button = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "button";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "display: none;");
            @__ctrl.Click += new System.EventHandler(this.button_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 18136;
            parameters[3] = 87;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the hidden button: 18223 + 50 = 18273, the start of the location
        /// autocomplete extender.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control28() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 18223;
            parameters[3] = 50;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Autocomplete extender bound to LocCodeTextBox through TargetControlID, which must match
        /// that text box's ID. Suggestions come from the GetLocationCodeList service method; no
        /// ServicePath is set, so the call goes to a page method of that name. UseContextKey sends
        /// the extender's context key with each request, and the extender is stored in the
        /// base-class field AutoCompleteEx.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private AjaxControlToolkit.AutoCompleteExtender @__BuildControlAutoCompleteEx() {
            AjaxControlToolkit.AutoCompleteExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.AutoCompleteExtender();
            this.AutoCompleteEx = @__ctrl;
            ((System.Web.UI.Control)(@__ctrl)).TemplateControl = this;
            ((System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(@__ctrl)).ID = "AutoCompleteEx";
            @__ctrl.ServiceMethod = "GetLocationCodeList";
            ((System.Web.UI.ExtenderControl)(@__ctrl)).TargetControlID = "LocCodeTextBox";
            // A request is sent once at least 1 character has been typed and typing pauses for 250
            // ms. Each request asks for at most 15 items, and EnableCaching keeps results per
            // prefix on the client, so retyping a prefix already seen does not call the server
            // again.
            @__ctrl.MinimumPrefixLength = 1;
            @__ctrl.CompletionInterval = 250;
            @__ctrl.EnableCaching = true;
            @__ctrl.CompletionSetCount = 15;
            @__ctrl.CompletionListCssClass = "autocomplete_completionListElement";
            @__ctrl.CompletionListItemCssClass = "autocomplete_listItem";
            @__ctrl.CompletionListHighlightedItemCssClass = "autocomplete_highlightedListItem";
            // Each of the four characters ';', ',', space and ':' starts a new word, and only the
            // text after the last one is sent for completion.
            // ShowOnlyCurrentWordInCompletionListItem lists just that word, so typing "AB1, C"
            // asks for completions of "C".
            @__ctrl.DelimiterCharacters = ";, :";
            // The first suggestion is highlighted as soon as the list appears, so pressing Enter
            // picks it without any arrow keys.
            @__ctrl.FirstRowSelected = true;
            @__ctrl.UseContextKey = true;
            @__ctrl.ShowOnlyCurrentWordInCompletionListItem = true;
            // Client-side hooks: LocCodeClientPopulated runs after the list is filled and
            // LocCodeItemSelected after an item is picked. Both names must exist as functions in
            // the page's script.
            @__ctrl.OnClientPopulated = "LocCodeClientPopulated";
            @__ctrl.OnClientItemSelected = "LocCodeItemSelected";
            ((AjaxControlToolkit.AnimationExtenderControlBase)(@__ctrl)).Animations = "\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t<OnShow>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Sequence>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<OpacityAction Opacity=\"0\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<HideAction Visible=\"true\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<ScriptAction Script=\"\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t// Cache the size and setup the initial size\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tvar behavior = $find('ctl00_ContentPlaceHolder3_AutoCompleteEx');\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tif (!behavior._height) {\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tvar target = behavior.get_completionList();\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tbehavior._height = target.offsetHeight - 2;\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\ttarget.style.height = '0px';\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t}\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Parallel Duration=\".4\">\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<FadeIn />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Length PropertyKey=\"height\" StartValue=\"0\" EndValueScript=\"$find('ctl00_ContentPlaceHolder3_AutoCompleteEx')._height\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t</Parallel>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t</Sequence>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t</OnShow>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t<OnHide>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Parallel Duration=\".4\">\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<FadeOut />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Length PropertyKey=\"height\" StartValueScript=\"$find('ctl00_ContentPlaceHolder3_AutoCompleteEx')._height\" EndValue=\"0\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t</Parallel>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t</OnHide>\r\n                                                    ";
            // The animation markup just assigned runs in two steps. On show it makes the list
            // transparent and visible, caches its height once as offsetHeight - 2, sets the height
            // to 0px, then over 0.4 s fades in while the height grows from 0 to the cached value.
            // On hide it fades out while shrinking to 0. A list 152 px tall caches 150 and grows 0
            // → 150 px. The script finds the behavior by the fixed id
            // 'ctl00_ContentPlaceHolder3_AutoCompleteEx', so the extender's rendered id must stay
            // that.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 18273;
            parameters[3] = 2654;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before the text box: 20927 + 50 = 20977, which is also 18273 + 2654, the end
        /// of the extender's span.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control29() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 20927;
            parameters[3] = 50;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The input the location extender completes: 250 px wide, class TextBoxes02, editable. The
        /// autocomplete="off" attribute stops the browser's own form history, so only the
        /// extender's list opens below it. The ID must stay "LocCodeTextBox" to match
        /// TargetControlID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlLocCodeTextBox() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.LocCodeTextBox = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LocCodeTextBox";
            @__ctrl.CssClass = "TextBoxes02";
            @__ctrl.Text = "";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(250D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ReadOnly = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            @__ctrl.ToolTip = "Type Location code here";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 20977;
            parameters[3] = 228;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Two non-breaking spaces give a fixed gap between the text box and the browse icon. The
        /// length 62 counts the 12 characters of the two &amp;nbsp; entities, a line break and 48
        /// spaces, and 21205 + 62 = 21267 is where the icon starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control30() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("&nbsp;&nbsp;\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 21205;
            parameters[3] = 62;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// 16×16 browse icon wired to SelectLocCodeButton1_Click, with alt and tooltip "Browse" and
        /// border 0 as raw attributes. Visible is false, so it does not render and cannot be
        /// clicked until code-behind shows it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlSelectLocCodeButton1() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.SelectLocCodeButton1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SelectLocCodeButton1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("src", "../images/Icon_Browse.gif");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Browse");
            @__ctrl.ToolTip = "Browse";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(16D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(16D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            @__ctrl.Visible = false;
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.SelectLocCodeButton1_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 21267;
            parameters[3] = 331;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the two browse controls; 21598 + 50 = 21648.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control31() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 21598;
            parameters[3] = 50;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Text button "...", 30 px wide with class InputControl, wired to
        /// SelectLocCodeButton_Click and hidden with Visible = false. Its ID is named by async
        /// triggers on UpdatePanel6, UpdatePanel3 and UpdatePanel5, so renaming it means changing
        /// all three trigger builders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlSelectLocCodeButton() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.SelectLocCodeButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SelectLocCodeButton";
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "InputControl";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "...";
            @__ctrl.Click += new System.EventHandler(this.SelectLocCodeButton_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 21648;
            parameters[3] = 207;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel6's template: 21855 + 46 = 21901.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control32() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 21855;
            parameters[3] = 46;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel6, in markup order: the hidden button, the location
        /// extender, LocCodeTextBox, the browse icon and the "..." button, with whitespace literals
        /// between them. The extender comes before its target text box; it looks up TargetControlID
        /// later in the page life cycle, not while it is being added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control26(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control27();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Button @__ctrl2;
            @__ctrl2 = this.@__BuildControlbutton();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control28();
            @__parser.AddParsedSubObject(@__ctrl3);
            AjaxControlToolkit.AutoCompleteExtender @__ctrl4;
            @__ctrl4 = this.@__BuildControlAutoCompleteEx();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control29();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.TextBox @__ctrl6;
            @__ctrl6 = this.@__BuildControlLocCodeTextBox();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control30();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.ImageButton @__ctrl8;
            @__ctrl8 = this.@__BuildControlSelectLocCodeButton1();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control31();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.Button @__ctrl10;
            @__ctrl10 = this.@__BuildControlSelectLocCodeButton();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.LiteralControl @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control32();
            @__parser.AddParsedSubObject(@__ctrl11);
        }
        
        /// <summary>
        /// UpdatePanel6's first trigger, the same FilterDataGrid RowSelected pairing UpdatePanel7
        /// uses. Each trigger object belongs to one panel's collection, so each panel builds its
        /// own copy.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.AsyncPostBackTrigger @__BuildControl__control34() {
            System.Web.UI.AsyncPostBackTrigger @__ctrl;
            @__ctrl = new System.Web.UI.AsyncPostBackTrigger();
            @__ctrl.ControlID = "FilterDataGrid";
            @__ctrl.EventName = "RowSelected";
            return @__ctrl;
        }
        
        /// <summary>
        /// Click of SelectLocCodeButton, a button that sits inside UpdatePanel6 itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.AsyncPostBackTrigger @__BuildControl__control35() {
            System.Web.UI.AsyncPostBackTrigger @__ctrl;
            @__ctrl = new System.Web.UI.AsyncPostBackTrigger();
            @__ctrl.ControlID = "SelectLocCodeButton";
            @__ctrl.EventName = "Click";
            return @__ctrl;
        }
        
        /// <summary>
        /// LogInButton sits outside UpdatePanel6, in the next cell of the row. This trigger makes
        /// its Click post back asynchronously and refresh the panel, instead of reloading the whole
        /// page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.AsyncPostBackTrigger @__BuildControl__control36() {
            System.Web.UI.AsyncPostBackTrigger @__ctrl;
            @__ctrl = new System.Web.UI.AsyncPostBackTrigger();
            @__ctrl.ControlID = "LogInButton";
            @__ctrl.EventName = "Click";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds UpdatePanel6's three async triggers in order: FilterDataGrid RowSelected,
        /// SelectLocCodeButton Click and LogInButton Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control33(System.Web.UI.UpdatePanelTriggerCollection @__ctrl) {
            System.Web.UI.AsyncPostBackTrigger @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control34();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.AsyncPostBackTrigger @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control35();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.AsyncPostBackTrigger @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control36();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Location-code panel, visible from the start, unlike UpdatePanel7 next to it. Template
        /// __BuildControl__control26 is wrapped in a builder, so its controls are created when the
        /// panel instantiates its content. The span 17973 + 4645 = 22618 ends exactly where the
        /// closing markup in __BuildControl__control37 starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel6() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel6 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control26));
            @__ctrl.ID = "UpdatePanel6";
            this.@__BuildControl__control33(@__ctrl.Triggers);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 17973;
            parameters[3] = 4645;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the nested location table; 22618 + 146 = 22764, five short of the location cell's
        /// end at 16787 + 5982 = 22769.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control37() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 22618;
            parameters[3] = 146;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Location cell (classes td_width_35, middle_align and left_align). It holds a nested
        /// table whose first inner cell has the "Select Location Code :" label followed by
        /// UpdatePanel7, and whose second inner cell has UpdatePanel6. The seven children are added
        /// in markup order, alternating literal markup with server controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control17() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_width_35 middle_align left_align");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control18();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControlLblLocationCode();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.UpdatePanel @__ctrl4;
            @__ctrl4 = this.@__BuildControlUpdatePanel7();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.UpdatePanel @__ctrl6;
            @__ctrl6 = this.@__BuildControlUpdatePanel6();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control37();
            @__parser.AddParsedSubObject(@__ctrl7);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16787;
            parameters[3] = 5982;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// A non-breaking space and indentation before LogInButton; 22842 + 66 = 22908.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control39() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                            &nbsp;\r\n                            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 22842;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Login button wired to LogInButton_Click, sized 0×0 px and starting with Visible false,
        /// so it is not rendered until code-behind shows it. UpdatePanel6 names it in a trigger, so
        /// its ID must stay "LogInButton".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlLogInButton() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.LogInButton = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LogInButton";
            @__ctrl.Visible = false;
            @__ctrl.Text = "Login";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Click += new System.EventHandler(this.LogInButton_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 22908;
            parameters[3] = 161;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between LogInButton and HiddenField2: 23069 + 30 = 23099.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control40() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23069;
            parameters[3] = 30;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden input with no initial value, stored in HiddenField2. Its value is posted back
        /// with the form and restored on the server, so client script and code-behind can pass a
        /// value through it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlHiddenField2() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.HiddenField2 = @__ctrl;
            @__ctrl.ID = "HiddenField2";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23099;
            parameters[3] = 52;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closing whitespace of the login cell: 23151 + 26 = 23177, five short of the cell's end
        /// at 22795 + 387 = 23182.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control41() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23151;
            parameters[3] = 26;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Third cell of the location row (classes td_width_1, left_align and middle_align),
        /// holding the hidden LogInButton and HiddenField2 between whitespace.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control38() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_width_1 left_align middle_align");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control39();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Button @__ctrl2;
            @__ctrl2 = this.@__BuildControlLogInButton();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control40();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.HiddenField @__ctrl4;
            @__ctrl4 = this.@__BuildControlHiddenField2();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control41();
            @__parser.AddParsedSubObject(@__ctrl5);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 22795;
            parameters[3] = 387;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens a small table for the template selector; 23257 + 159 = 23416 is where LblTemplate
        /// starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control43() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                            <table>\r\n                                <tr>\r\n                                    <td>\r\n                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23257;
            parameters[3] = 159;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Select Template :" stored in LblTemplate; as with the other labels, a theme
        /// skin is applied before the declared text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLblTemplate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblTemplate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblTemplate";
            @__ctrl.Text = "Select Template :";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23416;
            parameters[3] = 80;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the caption cell and opens the cell that holds UpdatePanel12; 23496 + 127 =
        /// 23623.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control44() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    </td>\r\n                                    <td>\r\n                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23496;
            parameters[3] = 127;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel12's template: 23737 + 50 = 23787, the start of
        /// TemplateDropDown.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control46() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23737;
            parameters[3] = 50;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Template list, 200 px wide with class select_list_7 and no declared items, so its
        /// entries must be added by code. AutoPostBack posts back as soon as the selection changes,
        /// raising TemplateDropDown_SelectedIndexChanged; because the list sits inside
        /// UpdatePanel12, that postback is asynchronous rather than a full page load.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlTemplateDropDown() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.TemplateDropDown = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TemplateDropDown";
            @__ctrl.CssClass = "select_list_7";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.TemplateDropDown_SelectedIndexChanged);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23787;
            parameters[3] = 299;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel12's template: 24086 + 46 = 24132.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control47() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24086;
            parameters[3] = 46;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel12: TemplateDropDown between two whitespace literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control45(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control46();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.DropDownList @__ctrl2;
            @__ctrl2 = this.@__BuildControlTemplateDropDown();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control47();
            @__parser.AddParsedSubObject(@__ctrl3);
        }
        
        /// <summary>
        /// No UpdateMode is set, so this panel keeps the default Always, like every UpdatePanel on
        /// the page. Each asynchronous postback, from any panel or trigger, therefore refreshes
        /// this panel's content too, and its dropdown is re-rendered from server state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel12() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel12 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control45));
            @__ctrl.ID = "UpdatePanel12";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23623;
            parameters[3] = 587;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the template selector table; 24210 + 146 = 24356, five short of the cell end at
        /// 23208 + 1153 = 24361.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control48() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24210;
            parameters[3] = 146;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Template cell of the location row (classes td_width_25, right_align and middle_align):
        /// caption, UpdatePanel12 with the dropdown, then closing markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control42() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_width_25 right_align middle_align");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control43();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControlLblTemplate();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control44();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.UpdatePanel @__ctrl4;
            @__ctrl4 = this.@__BuildControlUpdatePanel12();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control48();
            @__parser.AddParsedSubObject(@__ctrl5);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 23208;
            parameters[3] = 1153;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace in the last narrow cell; 24433 + 26 = 24459, against the cell end 24387 + 77
        /// = 24464.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control50() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24433;
            parameters[3] = 26;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fifth and last cell of the location row, holding only whitespace; its classes combine
        /// td_width_1, right_align and left_align.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control49() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_width_1 right_align left_align");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control50();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24387;
            parameters[3] = 77;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The five cells of the location row, left to right: narrow spacer, location cell, login
        /// cell, template cell and a last narrow cell. The order of these Add calls is the column
        /// order in the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control14(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control17();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control38();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control42();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control49();
            @__ctrl.Add(@__ctrl5);
        }
        
        /// <summary>
        /// The only row of table2. Its span 16677 + 7814 = 24491 encloses all five cell spans; the
        /// last cell ends at 24387 + 77 = 24464.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control13() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control14(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16677;
            parameters[3] = 7814;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// table2 gets this single row, added straight into its Rows collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control12(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Holds the location row; ID "table2", class TableStyle, stored in the base-class field
        /// table2. Its span 16602 + 7915 = 24517 ends where the trailing whitespace in
        /// __BuildControl__control51 starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTable @__BuildControltable2() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.table2 = @__ctrl;
            @__ctrl.ID = "table2";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TableStyle");
            this.@__BuildControl__control12(@__ctrl.Rows);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16602;
            parameters[3] = 7915;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after table2: 24517 + 14 = 24531, five short of the cell end at 16554 + 7982
        /// = 24536.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control51() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24517;
            parameters[3] = 14;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Full-width cell (class td_width_100_Perc) of the outer table's second row, wrapping
        /// table2 between two whitespace literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control10() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_width_100_Perc");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control11();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTable @__ctrl2;
            @__ctrl2 = this.@__BuildControltable2();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control51();
            @__parser.AddParsedSubObject(@__ctrl3);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16554;
            parameters[3] = 7982;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The second outer row has one cell, the one that holds table2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Second row of the outer table; its span 16536 + 8015 = 24551 encloses the table2 cell,
        /// which ends at 24536.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control8() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control9(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16536;
            parameters[3] = 8015;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace inside the second spacer cell: 24604 + 14 = 24618.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control55() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24604;
            parameters[3] = 14;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Third row's spacer cell, class td_height_10, built the same way as the first row's.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control54() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_height_10");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control55();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24579;
            parameters[3] = 44;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The third row has a single spacer cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control53(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control54();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Third row of the outer table, a 10-pixel spacer like the first; span 24561 + 77 = 24638.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control52() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control53(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24561;
            parameters[3] = 77;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the tab strip. Each tab div calls TabsDivHov, TabsDivOut and TabsDivClick with its
        /// own name ('SampleDetails', 'Test', 'Comment'), and those names match the content div ids
        /// built below: SampleDetailsContentDiv, TestContentDiv and CommentContentDiv.
        /// SampleDetailsDiv starts with class SampleDetailsSel while the other tabs use Reg
        /// classes, so Sample Details is the selected tab at load.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control59() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                <table width=\"96%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                    <tr>\r\n                        <td class=\"left_align top_alignment td_height_25\">\r\n                            <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                                <tr>\r\n                                    <td class=\"SampleDetailsTd\">\r\n                                        <div id=\"SampleDetailsDiv\" class=\"SampleDetailsSel\" onmouseover=\"TabsDivHov('SampleDetails');\"\r\n                                            onmouseout=\"TabsDivOut('SampleDetails');\" onclick=\"TabsDivClick('SampleDetails');\">\r\n                                            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24743;
            parameters[3] = 677;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Sample Details" inside the first tab div; stored in LblSampleDetails so code
        /// can change it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLblSampleDetails() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblSampleDetails = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblSampleDetails";
            @__ctrl.Text = "Sample Details";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 25420;
            parameters[3] = 82;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the first tab and opens the Test tab div with its hover and click handlers; 25502
        /// + 372 = 25874, the start of LblTests.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control60() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("</div>\r\n                                    </td>\r\n                                    <td class=\"TestTd\">\r\n                                        <div id=\"TestDiv\" class=\"TestReg\" onmouseover=\"TabsDivHov('Test');\" onmouseout=\"TabsDivOut('Test');\"\r\n                                            onclick=\"TabsDivClick('Test');\">\r\n                                            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 25502;
            parameters[3] = 372;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Tests" inside the Test tab div.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLblTests() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblTests = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblTests";
            @__ctrl.Text = "Tests";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 25874;
            parameters[3] = 65;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the Test tab and opens the Comment tab div; 25939 + 390 = 26329, the start of
        /// LblComment.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control61() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("</div>\r\n                                    </td>\r\n                                    <td class=\"CommentTd\">\r\n                                        <div id=\"CommentDiv\" class=\"CommentReg\" onmouseover=\"TabsDivHov('Comment');\" onmouseout=\"TabsDivOut('Comment');\"\r\n                                            onclick=\"TabsDivClick('Comment');\">\r\n                                            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 25939;
            parameters[3] = 390;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Comment" inside the Comment tab div.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLblComment() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblComment = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblComment";
            @__ctrl.Text = "Comment";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 26329;
            parameters[3] = 69;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the tab strip and opens the content cell (id TabsTdBottom) and
        /// SampleDetailsContentDiv, which scrolls and, unlike the other two content divs, has no
        /// display: none, so the Sample Details content shows first. 26398 + 687 = 27085 is the
        /// start of table1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control62() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                        </div>\r\n                                    </td>\r\n                                    <td class=\"TabsBlankTd\">\r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td id=\"TabsTdBottom\" class=\"TabsTdBottomClass left_align top_alignment\" bgcolor=\"#eceded\">\r\n                            <div id=\"SampleDetailsContentDiv\" style=\"overflow: auto; width: 100%; height: 100%;\"\r\n                                class=\"TestContent_GridScroll\">\r\n                                ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 26398;
            parameters[3] = 687;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace inside table1's spacer cell: 27353 + 42 = 27395.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control67() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27353;
            parameters[3] = 42;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Spacer cell of table1's first row, class td_height_10.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control66() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_height_10");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control67();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27328;
            parameters[3] = 72;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// table1's first row has only the spacer cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control65(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control66();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// First row of table1, a spacer; its span 27282 + 161 = 27443.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control64() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control65(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27282;
            parameters[3] = 161;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before UpdatePanel1 inside Td1: 27618 + 46 = 27664.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control69() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27618;
            parameters[3] = 46;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel1's template, 54 characters ("\r\n" plus 52 spaces):
        /// 27781 + 54 = 27835, where DynamicUI starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control71() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                    ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27781;
            parameters[3] = 54;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the DynamicUI user control as its own class type and stores it in the base-class
        /// field DynamicUI. InitializeAsUserControl(this.Page) ties it to the page and runs its own
        /// setup, and it is called before the ID is assigned.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private samplelogin_dynamicui_ascx @__BuildControlDynamicUI() {
            samplelogin_dynamicui_ascx @__ctrl;
            @__ctrl = new samplelogin_dynamicui_ascx();
            this.DynamicUI = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(@__ctrl)).ID = "DynamicUI";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27835;
            parameters[3] = 48;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel1's template: 27883 + 50 = 27933.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control72() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27883;
            parameters[3] = 50;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel1: DynamicUI between two whitespace literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control70(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control71();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            samplelogin_dynamicui_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControlDynamicUI();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control72();
            @__parser.AddParsedSubObject(@__ctrl3);
        }
        
        /// <summary>
        /// Panel around DynamicUI, so postbacks raised inside the user control refresh only this
        /// region of the page. It has no triggers of its own and keeps the default Always update
        /// mode.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control70));
            @__ctrl.ID = "UpdatePanel1";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27664;
            parameters[3] = 351;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after UpdatePanel1: 28015 + 42 = 28057, five short of Td1's end at 27551 +
        /// 511 = 28062.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control73() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 28015;
            parameters[3] = 42;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Server-side cell Td1 (classes center_align and td_width_100_Perc), stored in a
        /// base-class field so code can reach it. It wraps UpdatePanel1 between whitespace.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControlTd1() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            this.Td1 = @__ctrl;
            @__ctrl.ID = "Td1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "center_align td_width_100_Perc");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control69();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.UpdatePanel @__ctrl2;
            @__ctrl2 = this.@__BuildControlUpdatePanel1();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control73();
            @__parser.AddParsedSubObject(@__ctrl3);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27551;
            parameters[3] = 511;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Tr1 has exactly one cell, Td1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control68(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControlTd1();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Server-side row Tr1 holding Td1; stored so code can change the row, for example its
        /// visibility.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControlTr1() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.Tr1 = @__ctrl;
            @__ctrl.ID = "Tr1";
            this.@__BuildControl__control68(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27481;
            parameters[3] = 624;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Rows of table1 in order: the spacer row, then Tr1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control63(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control64();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl2;
            @__ctrl2 = this.@__BuildControlTr1();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Layout table for the Sample Details tab: 95% wide, left-aligned, with no border, cell
        /// spacing or cell padding. Width, Border, CellSpacing, CellPadding and Align use
        /// HtmlTable's typed properties, while class goes through a raw attribute. Span 27085 +
        /// 1062 = 28147 ends where the Tests markup begins.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTable @__BuildControltable1() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.table1 = @__ctrl;
            @__ctrl.ID = "table1";
            @__ctrl.Width = "95%";
            @__ctrl.Border = 0;
            @__ctrl.CellSpacing = 0;
            @__ctrl.CellPadding = 0;
            @__ctrl.Align = "left";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "DefaultFont");
            this.@__BuildControl__control63(@__ctrl.Rows);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 27085;
            parameters[3] = 1062;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes SampleDetailsContentDiv and opens TestContentDiv, hidden with display: none until
        /// the Tests tab is chosen, along with its nested tables down to the AvailTD cell. 28147 +
        /// 829 = 28976 is the start of UpdatePanel10.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control74() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                            </div>\r\n                            <div id=\"TestContentDiv\" style=\"display: none;\">\r\n                                <table class=\"TableStyle\">\r\n                                    <tr>\r\n                                        <td align=\"center\">\r\n                                            <table class=\"TableStyle center_align\">\r\n                                                <tr>\r\n                                                    <td class=\"td_height_10\">\r\n                                                    </td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td id=\"AvailTD\" align=\"left\" class=\"left_padding_10\">\r\n                                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 28147;
            parameters[3] = 829;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel10's template, 66 characters: 29106 + 66 = 29172, the
        /// start of AvailTestsLabel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control76() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29106;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Tests Available" with class DefaultFont, stored in AvailTestsLabel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlAvailTestsLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.AvailTestsLabel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AvailTestsLabel";
            @__ctrl.CssClass = "DefaultFont";
            @__ctrl.Text = "Tests Available";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29172;
            parameters[3] = 105;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the caption and the code input: 29277 + 66 = 29343.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control77() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29277;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Analysis-code input, 240 px wide, class TextBoxes02, with browser autocomplete off and
        /// the tooltip "Type Analysis code here". The ACodeAutoCompleteEx extender targets it by
        /// the ID "TxtACode", so that ID must stay unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTxtACode() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtACode = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TxtACode";
            @__ctrl.CssClass = "TextBoxes02";
            @__ctrl.Text = "";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(240D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ReadOnly = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            @__ctrl.ToolTip = "Type Analysis code here";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29343;
            parameters[3] = 238;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before btnAcode: 29581 + 66 = 29647.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control78() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29581;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden post-back button for btnAcode_Click. The inline style runs over two lines,
        /// "display: none;" then whitespace and "width: 0px", and renders as written. Since
        /// display: none keeps the element in the page, script can click it to run the server
        /// handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAcode() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAcode = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAcode";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "display: none;\r\n                                                                    width: 0px");
            @__ctrl.Click += new System.EventHandler(this.btnAcode_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29647;
            parameters[3] = 171;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before the analysis-code extender: 29818 + 66 = 29884.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control79() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29818;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Second autocomplete extender, with the same timing, count, caching, delimiter and list
        /// styling as the location one, but bound to TxtACode and served by GetACodeList. Its
        /// client hooks are ACodeClientPopulated and ACodeItemSelected. With no ServicePath,
        /// GetACodeList is called as a page method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private AjaxControlToolkit.AutoCompleteExtender @__BuildControlACodeAutoCompleteEx() {
            AjaxControlToolkit.AutoCompleteExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.AutoCompleteExtender();
            this.ACodeAutoCompleteEx = @__ctrl;
            ((System.Web.UI.Control)(@__ctrl)).TemplateControl = this;
            ((System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(@__ctrl)).ID = "ACodeAutoCompleteEx";
            @__ctrl.ServiceMethod = "GetACodeList";
            ((System.Web.UI.ExtenderControl)(@__ctrl)).TargetControlID = "TxtACode";
            @__ctrl.MinimumPrefixLength = 1;
            @__ctrl.CompletionInterval = 250;
            @__ctrl.EnableCaching = true;
            @__ctrl.CompletionSetCount = 15;
            @__ctrl.CompletionListCssClass = "autocomplete_completionListElement";
            @__ctrl.CompletionListItemCssClass = "autocomplete_listItem";
            @__ctrl.CompletionListHighlightedItemCssClass = "autocomplete_highlightedListItem";
            @__ctrl.DelimiterCharacters = ";, :";
            @__ctrl.FirstRowSelected = true;
            @__ctrl.UseContextKey = true;
            @__ctrl.ShowOnlyCurrentWordInCompletionListItem = true;
            @__ctrl.OnClientPopulated = "ACodeClientPopulated";
            @__ctrl.OnClientItemSelected = "ACodeItemSelected";
            ((AjaxControlToolkit.AnimationExtenderControlBase)(@__ctrl)).Animations = "\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<OnShow>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Sequence>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<OpacityAction Opacity=\"0\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<HideAction Visible=\"true\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<ScriptAction Script=\"\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t// Cache the size and setup the initial size\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tvar behavior = $find('ctl00_ContentPlaceHolder3_ACodeAutoCompleteEx');\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tif (!behavior._height) {\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tvar target = behavior.get_completionList();\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tbehavior._height = target.offsetHeight - 2;\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\ttarget.style.height = '0px';\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t}\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Parallel Duration=\".4\">\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<FadeIn />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Length PropertyKey=\"height\" StartValue=\"0\" EndValueScript=\"$find('ctl00_ContentPlaceHolder3_ACodeAutoCompleteEx')._height\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t</Parallel>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t</Sequence>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t</OnShow>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<OnHide>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Parallel Duration=\".4\">\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<FadeOut />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<Length PropertyKey=\"height\" StartValueScript=\"$find('ctl00_ContentPlaceHolder3_ACodeAutoCompleteEx')._height\" EndValue=\"0\" />\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t</Parallel>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t</OnHide>\r\n                                                                    ";
            // The animation markup just assigned matches the location list's: hide, cache
            // offsetHeight - 2 on first show, then a 0.4 s fade with the height growing from 0 and
            // shrinking back to 0. It finds the behavior by the fixed id
            // 'ctl00_ContentPlaceHolder3_ACodeAutoCompleteEx', so the extender's ID and its place
            // in the ContentPlaceHolder3 content must keep producing that id.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29884;
            parameters[3] = 2909;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel10's template, 62 characters: 32793 + 62 = 32855.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control80() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 32793;
            parameters[3] = 62;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel10, in order: AvailTestsLabel, TxtACode, btnAcode and
        /// ACodeAutoCompleteEx, with whitespace literals between them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control75(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control76();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControlAvailTestsLabel();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control77();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlTxtACode();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control78();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Button @__ctrl6;
            @__ctrl6 = this.@__BuildControlbtnAcode();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control79();
            @__parser.AddParsedSubObject(@__ctrl7);
            AjaxControlToolkit.AutoCompleteExtender @__ctrl8;
            @__ctrl8 = this.@__BuildControlACodeAutoCompleteEx();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control80();
            @__parser.AddParsedSubObject(@__ctrl9);
        }
        
        /// <summary>
        /// Panel for the analysis-code search; span 28976 + 3973 = 32949. It has no triggers, so
        /// only controls inside it, plus other panels' async postbacks through the default Always
        /// mode, refresh it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel10() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel10 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control75));
            @__ctrl.ID = "UpdatePanel10";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 28976;
            parameters[3] = 3973;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the search cell, adds an empty cell, and opens a small table in the next cell;
        /// 32949 + 562 = 33511 is the start of UpdatePanel11.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control81() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                    </td>\r\n                                                    <td>\r\n                                                    </td>\r\n                                                    <td class=\"left_align\">\r\n                                                        <table class=\"TableStyle\">\r\n                                                            <tr>\r\n                                                                <td class=\"left_align\">\r\n                                                                    ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 32949;
            parameters[3] = 562;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel11's template, 78 characters long.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control83() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 33653;
            parameters[3] = 78;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// A second whitespace literal in the same template, also 78 characters: 33982 + 78 =
        /// 34060, the start of Label1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control84() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 33982;
            parameters[3] = 78;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The text "0" written inside Label1 in the markup; length 1. A Label given a literal as
        /// its first parsed child takes it as its Text, so Label1 starts out with Text "0".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control85() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("0");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 34325;
            parameters[3] = 1;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Light-yellow box (RGB 255, 255, 192) with a 1 px solid black border, relative
        /// positioning, starting text "0" and Visible false. EnableViewState is false, so any Text
        /// or Visible value set in code is not carried into the next postback; each request starts
        /// again from these declared values and must set them anew.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLabel1() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.Label1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Label1";
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(1D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.BorderColor = System.Drawing.Color.Black;
            @__ctrl.EnableViewState = false;
            @__ctrl.Visible = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "position: relative;");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control85();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 34060;
            parameters[3] = 278;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel11's template: 34338 + 74 = 34412.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control86() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                        ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 34338;
            parameters[3] = 74;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel11: two whitespace literals, Label1, then whitespace.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control82(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control83();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control84();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Label @__ctrl3;
            @__ctrl3 = this.@__BuildControlLabel1();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control86();
            @__parser.AddParsedSubObject(@__ctrl4);
        }
        
        /// <summary>
        /// Panel around Label1, so the box's text and visibility can change in an asynchronous
        /// postback; span 33511 + 1007 = 34518.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel11() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel11 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control82));
            @__ctrl.ID = "UpdatePanel11";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 33511;
            parameters[3] = 1007;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the cell and opens the left-aligned cell for the selected-tests caption; 34518 +
        /// 224 = 34742.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control87() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                </td>\r\n                                                                <td align=\"left\">\r\n                                                                    ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 34518;
            parameters[3] = 224;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Current Tests Selected" with class DefaultFont. It is not inside an
        /// UpdatePanel, so a change to its text in code shows only after a full postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlCurTestsSelectedLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.CurTestsSelectedLabel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CurTestsSelectedLabel";
            @__ctrl.CssClass = "DefaultFont";
            @__ctrl.Text = "Current Tests Selected";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 34742;
            parameters[3] = 118;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the caption tables, adds a spacer row spanning 3 columns, and opens the
        /// right-aligned cell for the available-tests grid; 34860 + 783 = 35643.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control88() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                </td>\r\n                                                            </tr>\r\n                                                        </table>\r\n                                                    </td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td class=\"td_height_10\" colspan=\"3\">\r\n                                                    </td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td class=\"top_alignment\" align=\"right\">\r\n                                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 34860;
            parameters[3] = 783;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden input for the available-tests select-all state; 35643 + 58 = 35701. It sits
        /// outside every UpdatePanel, so an asynchronous refresh does not re-render it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlAvailTestSelectAll() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.AvailTestSelectAll = @__ctrl;
            @__ctrl.ID = "AvailTestSelectAll";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 35643;
            parameters[3] = 58;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the two select-all hidden fields: 35701 + 58 = 35759.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control89() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 35701;
            parameters[3] = 58;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden input for the selected-tests select-all state; span 35759 + 59 = 35818.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlSelectTestSelectAll() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.SelectTestSelectAll = @__ctrl;
            @__ctrl.ID = "SelectTestSelectAll";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 35759;
            parameters[3] = 59;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after SelectTestSelectAll: 35818 + 58 = 35876.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control90() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 35818;
            parameters[3] = 58;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before UpdatePanel4: 36072 + 58 = 36130, the start of that panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control91() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 36072;
            parameters[3] = 58;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel4's template: 36259 + 66 = 36325, where
        /// AvailTestGridView starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control93() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 36259;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Header caption of the Select column, styled with class left_align.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control96(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.CssClass = "left_align";
        }
        
        /// <summary>
        /// The check box in the Select column is drawn from these two images; the leading ~ is
        /// resolved against the application root, so the images must exist under /Images there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control97(Infragistics.Web.UI.Framework.GridCheckBox @__ctrl) {
            @__ctrl.CheckedImageUrl = "~/Images/Checked.png";
            @__ctrl.UncheckedImageUrl = "~/Images/Unchecked.png";
        }
        
        /// <summary>
        /// Check-box column bound to the data field "Select" and keyed "Select", 25 px wide. The
        /// key is how the filtering settings refer to it, and the bound data must supply a field
        /// named Select.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundCheckBoxField @__BuildControl__control95() {
            Infragistics.Web.UI.GridControls.BoundCheckBoxField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundCheckBoxField();
            @__ctrl.Key = "Select";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(25D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.DataFieldName = "Select";
            this.@__BuildControl__control96(@__ctrl.Header);
            this.@__BuildControl__control97(@__ctrl.CheckBox);
            return @__ctrl;
        }
        
        /// <summary>
        /// Header text of the ACODE column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control99(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Analysis Code";
        }
        
        /// <summary>
        /// Column bound to ACODE, 90 px wide. ACODE is also the grid's DataKeyFields value, so the
        /// same field both shows the code and identifies each row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control98() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.DataFieldName = "ACODE";
            @__ctrl.Key = "ACODE";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(90D, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control99(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Header text of the ANAME column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control101(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Analysis Name";
        }
        
        /// <summary>
        /// Column bound to ANAME with no width set, unlike the other two columns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control100() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.DataFieldName = "ANAME";
            @__ctrl.Key = "ANAME";
            this.@__BuildControl__control101(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Columns in display order: Select, ACODE, ANAME. AutoGenerateColumns is false on the
        /// grid, so only these three appear, whatever other fields the data has.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control94(Infragistics.Web.UI.GridControls.GridFieldCollection @__ctrl) {
            Infragistics.Web.UI.GridControls.BoundCheckBoxField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control95();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control98();
            @__ctrl.Add(@__ctrl2);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control100();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Client-side handler names for a click on the header check box and for a click in the
        /// grid; both must exist as functions in the page script.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control102(Infragistics.Web.UI.GridControls.GridClientEvents @__ctrl) {
            @__ctrl.HeaderCheckBoxClicked = "AvailTestGridView_Grid_HeaderCheckBoxClicked";
            @__ctrl.Click = "AvailTestGridView_Click";
        }
        
        /// <summary>
        /// 15 rows per page, with numeric page links plus first and last links; 40 rows make pages
        /// of 15, 15 and 10. QuickPages is set to 4, and changing page raises the PageIndexChanged
        /// handler wired on the grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Paging @__BuildControl__control104() {
            Infragistics.Web.UI.GridControls.Paging @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Paging();
            @__ctrl.PagerMode = Infragistics.Web.UI.GridControls.PagerMode.NumericFirstLast;
            @__ctrl.PageSize = 15;
            @__ctrl.QuickPages = 4;
            return @__ctrl;
        }
        
        /// <summary>
        /// Column fixing is added to the behaviors but switched off with Enabled = false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnFixing @__BuildControl__control105() {
            Infragistics.Web.UI.GridControls.ColumnFixing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFixing();
            @__ctrl.AutoAdjustCells = true;
            @__ctrl.Enabled = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Single-row selection; CellClickAction.Row makes a click anywhere in a cell select its
        /// whole row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Selection @__BuildControl__control106() {
            Infragistics.Web.UI.GridControls.Selection @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Selection();
            @__ctrl.RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;
            @__ctrl.Enabled = true;
            @__ctrl.CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Row;
            return @__ctrl;
        }
        
        /// <summary>
        /// Filtering on the ACODE column is enabled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__BuildControl__control109() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            @__ctrl.ColumnKey = "ACODE";
            @__ctrl.Enabled = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Filtering on the ANAME column is enabled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__BuildControl__control110() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            @__ctrl.ColumnKey = "ANAME";
            @__ctrl.Enabled = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Filtering on the Select column is disabled, so the check-box column shows no filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__BuildControl__control111() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            @__ctrl.ColumnKey = "Select";
            @__ctrl.Enabled = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Per-column filter switches, added in the order ACODE, ANAME, Select. Each setting refers
        /// to a column by its Key, so a renamed column key must be changed here as well.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control108(Infragistics.Web.UI.GridControls.ColumnFilteringSettings @__ctrl) {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control109();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control110();
            @__ctrl.Add(@__ctrl2);
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control111();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Filtering behavior with class left_align for the filter row and FilterStyleCss for its
        /// buttons; the settings come from __BuildControl__control108.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Filtering @__BuildControl__control107() {
            Infragistics.Web.UI.GridControls.Filtering @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Filtering();
            @__ctrl.FilteringCssClass = "left_align";
            @__ctrl.FilterButtonCssClass = "FilterStyleCss";
            this.@__BuildControl__control108(@__ctrl.ColumnSettings);
            return @__ctrl;
        }
        
        /// <summary>
        /// ACODE is read-only under cell editing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting @__BuildControl__control116() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "ACODE";
            @__ctrl.ReadOnly = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// ANAME is read-only under cell editing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting @__BuildControl__control117() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "ANAME";
            @__ctrl.ReadOnly = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// The two read-only settings. Select has no setting here, so it keeps the editing default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control115(Infragistics.Web.UI.GridControls.EditingColumnSettings @__ctrl) {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control116();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control117();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Cell editing is on for the grid while ACODE and ANAME are read-only, so the Select check
        /// box is the only cell a user can change.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.CellEditing @__BuildControl__control114() {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.CellEditing();
            @__ctrl.Enabled = true;
            this.@__BuildControl__control115(@__ctrl.ColumnSettings);
            return @__ctrl;
        }
        
        /// <summary>
        /// The editing core carries one behavior, cell editing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control113(Infragistics.Web.UI.GridControls.EditingBehaviorCollection @__ctrl) {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control114();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Editing core that holds the cell-editing behavior.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingCore @__BuildControl__control112() {
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingCore();
            this.@__BuildControl__control113(@__ctrl.Behaviors);
            return @__ctrl;
        }
        
        /// <summary>
        /// Grid behaviors in the order added: paging, column fixing, selection, filtering and the
        /// editing core. Each comes from its own builder and is attached before the grid is
        /// returned.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control103(Infragistics.Web.UI.GridControls.Behaviors @__ctrl) {
            Infragistics.Web.UI.GridControls.Paging @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control104();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.ColumnFixing @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control105();
            @__ctrl.Add(@__ctrl2);
            Infragistics.Web.UI.GridControls.Selection @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control106();
            @__ctrl.Add(@__ctrl3);
            Infragistics.Web.UI.GridControls.Filtering @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control107();
            @__ctrl.Add(@__ctrl4);
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control112();
            @__ctrl.Add(@__ctrl5);
        }
        
        /// <summary>
        /// Grid of available tests, 100% wide and tall, with view state on and rows keyed by ACODE
        /// through DataKeyFields. Its columns, client events and behaviors are filled by the
        /// builders above before it is returned, and PageIndexChanged is wired to
        /// AvailTestGridView_PageIndexChanged. The casts to Control, WebControl and
        /// FlatDataBoundControl only choose which base-type property is being set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.WebDataGrid @__BuildControlAvailTestGridView() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            this.AvailTestGridView = @__ctrl;
            ((System.Web.UI.Control)(@__ctrl)).TemplateControl = this;
            ((System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(@__ctrl)).ID = "AvailTestGridView";
            ((System.Web.UI.Control)(@__ctrl)).EnableViewState = true;
            @__ctrl.AutoGenerateColumns = false;
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).Height = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(@__ctrl)).DataKeyFields = "ACODE";
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(@__ctrl)).StyleSetName = "default";
            @__ctrl.AltItemCssClass = "RowAlternateStyleDefault";
            @__ctrl.HeaderCaptionCssClass = "HeaderStyleDefault Border_Left";
            @__ctrl.ItemCssClass = "RowStyleDefault";
            this.@__BuildControl__control94(@__ctrl.Columns);
            this.@__BuildControl__control102(@__ctrl.ClientEvents);
            this.@__BuildControl__control103(@__ctrl.Behaviors);
            @__ctrl.PageIndexChanged += new Infragistics.Web.UI.GridControls.PageIndexChangedHandler(this.AvailTestGridView_PageIndexChanged);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 36325;
            parameters[3] = 5071;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the grid: 41396 + 66 = 41462.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control118() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 41396;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// "Select All" check box, hidden at first; AutoPostBack posts back on each change to run
        /// AvailTestCheckBoxClicked. CausesValidation is true, so the page's validators run on that
        /// postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkAvailSelectAll() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkAvailSelectAll = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkAvailSelectAll";
            @__ctrl.Text = "Select All";
            @__ctrl.Visible = false;
            @__ctrl.AutoPostBack = true;
            @__ctrl.CausesValidation = true;
            @__ctrl.CheckedChanged += new System.EventHandler(this.AvailTestCheckBoxClicked);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 41462;
            parameters[3] = 245;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before SelectAvailChkVal: 41707 + 66 = 41773.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control119() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 41707;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden input inside UpdatePanel4, next to the grid; its value is posted with each
        /// postback and restored on the server.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlSelectAvailChkVal() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.SelectAvailChkVal = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "SelectAvailChkVal";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 41773;
            parameters[3] = 57;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before btnSelectAvail: 41830 + 66 = 41896.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control120() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 41830;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Button hidden with visibility: hidden and wired to btnSelectAvail_Click. Its client id
        /// is written into the head script by __RenderContent1, and visibility: hidden keeps it
        /// rendered, so script can click it. CausesValidation false lets such a click post back
        /// without running validators.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSelectAvail() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSelectAvail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSelectAvail";
            @__ctrl.Text = "Button";
            @__ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "visibility: hidden");
            @__ctrl.Click += new System.EventHandler(this.btnSelectAvail_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 41896;
            parameters[3] = 215;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel4's template: 42111 + 62 = 42173.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control121() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 42111;
            parameters[3] = 62;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel4, in order: AvailTestGridView, chkAvailSelectAll,
        /// SelectAvailChkVal and btnSelectAvail, with whitespace literals between them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control92(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control93();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl2;
            @__ctrl2 = this.@__BuildControlAvailTestGridView();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control118();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.CheckBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlchkAvailSelectAll();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control119();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.HiddenField @__ctrl6;
            @__ctrl6 = this.@__BuildControlSelectAvailChkVal();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control120();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Button @__ctrl8;
            @__ctrl8 = this.@__BuildControlbtnSelectAvail();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control121();
            @__parser.AddParsedSubObject(@__ctrl9);
        }
        
        /// <summary>
        /// Panel around the available-tests grid and its helpers; span 36130 + 6137 = 42267. It has
        /// no explicit triggers, so postbacks from its own children, such as a click on
        /// btnSelectAvail, refresh it asynchronously.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel4() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel4 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control92));
            @__ctrl.ID = "UpdatePanel4";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 36130;
            parameters[3] = 6137;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after UpdatePanel4: 42267 + 58 = 42325.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control122() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 42267;
            parameters[3] = 58;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the grid cell and opens the centred middle cell for the move buttons; 42471 + 206
        /// = 42677 is the start of UpdatePanel9.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control123() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                    </td>\r\n                                                    <td align=\"center\" valign=\"middle\">\r\n                                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 42471;
            parameters[3] = 206;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel9's template: 42806 + 66 = 42872.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control125() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 42806;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// 40×40 "Move Right" image button wired to AddButton1_Click. Mouse-over and mouse-out call
        /// SetRightMoveImageOn(this) and SetRightMoveImageOff(this), which the page script must
        /// define, while the click posts back to the server.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlAddButton1() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.AddButton1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AddButton1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseout", "SetRightMoveImageOff(this)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseover", "SetRightMoveImageOn(this)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("src", "../images/Btn_MoveRight_Reg.gif");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Move Right");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(40D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(40D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.AddButton1_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 42872;
            parameters[3] = 400;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the two add buttons: 43272 + 66 = 43338.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control126() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 43272;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Text button "&gt;" in bold, 57 px wide with class BUTTONCLASS, wired to AddButton_Click
        /// but hidden with Visible = false, so it is not rendered while AddButton1 is shown.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlAddButton() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.AddButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AddButton";
            @__ctrl.Visible = false;
            @__ctrl.Text = ">";
            @__ctrl.Font.Bold = true;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(57D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CssClass = "BUTTONCLASS";
            @__ctrl.Click += new System.EventHandler(this.AddButton_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 43338;
            parameters[3] = 217;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Three line breaks separate the add buttons from the remove buttons; 43555 + 216 = 43771.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control127() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("<br />\r\n                                                                <br />\r\n                                                                <br />\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 43555;
            parameters[3] = 216;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// 40×40 "Move Left" image button wired to RemoveButton1_Click, with hover handlers
        /// SetLeftMoveImageOn and SetLeftMoveImageOff, mirroring AddButton1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlRemoveButton1() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.RemoveButton1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RemoveButton1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseout", "SetLeftMoveImageOff(this)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseover", "SetLeftMoveImageOn(this)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("src", "../images/Btn_MoveLeft_Reg.gif");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Move Left");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(40D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(40D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.RemoveButton1_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 43771;
            parameters[3] = 468;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the two remove buttons: 44239 + 66 = 44305.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control128() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 44239;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Text button "&lt;", hidden with Visible = false and wired to RemoveButton_Click; same
        /// size and class as AddButton.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlRemoveButton() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.RemoveButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RemoveButton";
            @__ctrl.Visible = false;
            @__ctrl.Text = "<";
            @__ctrl.Font.Bold = true;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(57D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CssClass = "BUTTONCLASS";
            @__ctrl.Click += new System.EventHandler(this.RemoveButton_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 44305;
            parameters[3] = 223;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel9's template: 44528 + 62 = 44590.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control129() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 44528;
            parameters[3] = 62;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel9: AddButton1, AddButton, three line breaks,
        /// RemoveButton1, RemoveButton, separated by whitespace.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control124(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control125();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.ImageButton @__ctrl2;
            @__ctrl2 = this.@__BuildControlAddButton1();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control126();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Button @__ctrl4;
            @__ctrl4 = this.@__BuildControlAddButton();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control127();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.ImageButton @__ctrl6;
            @__ctrl6 = this.@__BuildControlRemoveButton1();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control128();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Button @__ctrl8;
            @__ctrl8 = this.@__BuildControlRemoveButton();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control129();
            @__parser.AddParsedSubObject(@__ctrl9);
        }
        
        /// <summary>
        /// Panel around the move buttons; span 42677 + 2007 = 44684. Since every panel uses the
        /// default Always mode, a move posted from here also refreshes both grids' panels.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel9() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel9 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control124));
            @__ctrl.ID = "UpdatePanel9";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 42677;
            parameters[3] = 2007;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the move-button cell and opens the top-aligned cell for the selected-tests grid;
        /// 44684 + 208 = 44892.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control130() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                    </td>\r\n                                                    <td class=\"left_align top_alignment\">\r\n                                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 44684;
            parameters[3] = 208;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel2's template: 45021 + 66 = 45087.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control132() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 45021;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Header caption of the selected grid's Select column, class left_align.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control135(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.CssClass = "left_align";
        }
        
        /// <summary>
        /// Same checked and unchecked images as the available grid's check box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control136(Infragistics.Web.UI.Framework.GridCheckBox @__ctrl) {
            @__ctrl.CheckedImageUrl = "~/Images/Checked.png";
            @__ctrl.UncheckedImageUrl = "~/Images/Unchecked.png";
        }
        
        /// <summary>
        /// Select column of the selected-tests grid, identical to the one in the available grid:
        /// key and field "Select", 25 px wide.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundCheckBoxField @__BuildControl__control134() {
            Infragistics.Web.UI.GridControls.BoundCheckBoxField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundCheckBoxField();
            @__ctrl.Key = "Select";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(25D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.DataFieldName = "Select";
            this.@__BuildControl__control135(@__ctrl.Header);
            this.@__BuildControl__control136(@__ctrl.CheckBox);
            return @__ctrl;
        }
        
        /// <summary>
        /// Header text "Analysis Code".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control138(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Analysis Code";
        }
        
        /// <summary>
        /// ACODE column, 90 px wide, matching the available grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control137() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.DataFieldName = "ACODE";
            @__ctrl.Key = "ACODE";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(90D, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control138(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Header text "Analysis Name".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control140(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Analysis Name";
        }
        
        /// <summary>
        /// ANAME column with no width set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control139() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.DataFieldName = "ANAME";
            @__ctrl.Key = "ANAME";
            this.@__BuildControl__control140(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Columns Select, ACODE and ANAME, the same set and order as the available grid, so both
        /// grids can show rows with the same fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control133(Infragistics.Web.UI.GridControls.GridFieldCollection @__ctrl) {
            Infragistics.Web.UI.GridControls.BoundCheckBoxField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control134();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control137();
            @__ctrl.Add(@__ctrl2);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control139();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Client handler names for the selected grid's header check box and grid clicks, separate
        /// from the available grid's names.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control141(Infragistics.Web.UI.GridControls.GridClientEvents @__ctrl) {
            @__ctrl.HeaderCheckBoxClicked = "SelectTestGridView_Grid_HeaderCheckBoxClicked";
            @__ctrl.Click = "SelectTestGridView_Click";
        }
        
        /// <summary>
        /// Paging for the selected grid: 15 rows per page, numeric links with first and last,
        /// QuickPages 4, just like the available grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Paging @__BuildControl__control143() {
            Infragistics.Web.UI.GridControls.Paging @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Paging();
            @__ctrl.PagerMode = Infragistics.Web.UI.GridControls.PagerMode.NumericFirstLast;
            @__ctrl.PageSize = 15;
            @__ctrl.QuickPages = 4;
            return @__ctrl;
        }
        
        /// <summary>
        /// Column fixing added but disabled, as in the other grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnFixing @__BuildControl__control144() {
            Infragistics.Web.UI.GridControls.ColumnFixing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFixing();
            @__ctrl.AutoAdjustCells = true;
            @__ctrl.Enabled = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Single-row selection, where a cell click selects its whole row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Selection @__BuildControl__control145() {
            Infragistics.Web.UI.GridControls.Selection @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Selection();
            @__ctrl.RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;
            @__ctrl.Enabled = true;
            @__ctrl.CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Row;
            return @__ctrl;
        }
        
        /// <summary>
        /// Filtering on Select is off; this grid adds it first, while the available grid adds it
        /// last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__BuildControl__control148() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            @__ctrl.ColumnKey = "Select";
            @__ctrl.Enabled = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Filtering on ACODE is on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__BuildControl__control149() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            @__ctrl.ColumnKey = "ACODE";
            @__ctrl.Enabled = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Filtering on ANAME is on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__BuildControl__control150() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            @__ctrl.ColumnKey = "ANAME";
            @__ctrl.Enabled = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Filter settings in the order Select, ACODE, ANAME, each referring to a column by its
        /// Key.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control147(Infragistics.Web.UI.GridControls.ColumnFilteringSettings @__ctrl) {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control148();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control149();
            @__ctrl.Add(@__ctrl2);
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control150();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Filtering with class left_align; unlike the available grid, no FilterButtonCssClass is
        /// set here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Filtering @__BuildControl__control146() {
            Infragistics.Web.UI.GridControls.Filtering @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Filtering();
            @__ctrl.FilteringCssClass = "left_align";
            this.@__BuildControl__control147(@__ctrl.ColumnSettings);
            return @__ctrl;
        }
        
        /// <summary>
        /// ACODE is read-only under cell editing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting @__BuildControl__control155() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "ACODE";
            @__ctrl.ReadOnly = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// ANAME is read-only under cell editing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting @__BuildControl__control156() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "ANAME";
            @__ctrl.ReadOnly = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// The read-only settings for ACODE and ANAME.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control154(Infragistics.Web.UI.GridControls.EditingColumnSettings @__ctrl) {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control155();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control156();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Cell editing is on, and with ACODE and ANAME read-only, only the Select check box can be
        /// changed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.CellEditing @__BuildControl__control153() {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.CellEditing();
            @__ctrl.Enabled = true;
            this.@__BuildControl__control154(@__ctrl.ColumnSettings);
            return @__ctrl;
        }
        
        /// <summary>
        /// The editing core's single behavior.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control152(Infragistics.Web.UI.GridControls.EditingBehaviorCollection @__ctrl) {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control153();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Editing core holding the cell-editing behavior.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.EditingCore @__BuildControl__control151() {
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingCore();
            this.@__BuildControl__control152(@__ctrl.Behaviors);
            return @__ctrl;
        }
        
        /// <summary>
        /// Behaviors in the same order as the available grid: paging, column fixing, selection,
        /// filtering, editing core.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control142(Infragistics.Web.UI.GridControls.Behaviors @__ctrl) {
            Infragistics.Web.UI.GridControls.Paging @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control143();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.ColumnFixing @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control144();
            @__ctrl.Add(@__ctrl2);
            Infragistics.Web.UI.GridControls.Selection @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control145();
            @__ctrl.Add(@__ctrl3);
            Infragistics.Web.UI.GridControls.Filtering @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control146();
            @__ctrl.Add(@__ctrl4);
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control151();
            @__ctrl.Add(@__ctrl5);
        }
        
        /// <summary>
        /// Grid of the currently selected tests, configured like AvailTestGridView: 100% size, view
        /// state on, rows keyed by ACODE, three fixed columns. PageIndexChanged is wired to
        /// SelectTestGridView_PageIndexChanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.WebDataGrid @__BuildControlSelectTestGridView() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            this.SelectTestGridView = @__ctrl;
            ((System.Web.UI.Control)(@__ctrl)).TemplateControl = this;
            ((System.Web.UI.Control)(@__ctrl)).ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(@__ctrl)).ID = "SelectTestGridView";
            ((System.Web.UI.Control)(@__ctrl)).EnableViewState = true;
            @__ctrl.AutoGenerateColumns = false;
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).Height = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(@__ctrl)).DataKeyFields = "ACODE";
            ((System.Web.UI.WebControls.WebControl)(@__ctrl)).Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(@__ctrl)).StyleSetName = "default";
            @__ctrl.AltItemCssClass = "RowAlternateStyleDefault";
            @__ctrl.HeaderCaptionCssClass = "HeaderStyleDefault Border_Left";
            @__ctrl.ItemCssClass = "RowStyleDefault";
            this.@__BuildControl__control133(@__ctrl.Columns);
            this.@__BuildControl__control141(@__ctrl.ClientEvents);
            this.@__BuildControl__control142(@__ctrl.Behaviors);
            @__ctrl.PageIndexChanged += new Infragistics.Web.UI.GridControls.PageIndexChangedHandler(this.SelectTestGridView_PageIndexChanged);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 45087;
            parameters[3] = 5039;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the selected grid: 50126 + 66 = 50192.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control157() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 50126;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// "Select All" check box for the selected grid, hidden at first, posting back on change to
        /// run SelectedTestCheckBoxClicked with validation on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkSelectAll() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkSelectAll = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkSelectAll";
            @__ctrl.Text = "Select All";
            @__ctrl.Visible = false;
            @__ctrl.AutoPostBack = true;
            @__ctrl.CausesValidation = true;
            @__ctrl.CheckedChanged += new System.EventHandler(this.SelectedTestCheckBoxClicked);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 50192;
            parameters[3] = 243;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before SelectTestChkVal: 50435 + 66 = 50501.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control158() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 50435;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden input inside UpdatePanel2, the counterpart of SelectAvailChkVal for the selected
        /// grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlSelectTestChkVal() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.SelectTestChkVal = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "SelectTestChkVal";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 50501;
            parameters[3] = 56;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before btnSelectTest: 50557 + 66 = 50623.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control159() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 50557;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Button hidden with visibility: hidden and wired to btnSelectTest_Click. Its client id is
        /// written into the head script by __RenderContent1, and CausesValidation false lets a
        /// scripted click skip validators.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSelectTest() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSelectTest = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSelectTest";
            @__ctrl.Text = "Button";
            @__ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "visibility: hidden");
            @__ctrl.Click += new System.EventHandler(this.btnSelectTest_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 50623;
            parameters[3] = 213;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel2's template: 50836 + 62 = 50898.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control160() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 50836;
            parameters[3] = 62;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel2, in order: SelectTestGridView, chkSelectAll,
        /// SelectTestChkVal and btnSelectTest, with whitespace literals between them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control131(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control132();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl2;
            @__ctrl2 = this.@__BuildControlSelectTestGridView();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control157();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.CheckBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlchkSelectAll();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control158();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.HiddenField @__ctrl6;
            @__ctrl6 = this.@__BuildControlSelectTestChkVal();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control159();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Button @__ctrl8;
            @__ctrl8 = this.@__BuildControlbtnSelectTest();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control160();
            @__parser.AddParsedSubObject(@__ctrl9);
        }
        
        /// <summary>
        /// Panel around the selected-tests grid; span 44892 + 6100 = 50992 ends where the Comment
        /// markup begins.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel2() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel2 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control131));
            @__ctrl.ID = "UpdatePanel2";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 44892;
            parameters[3] = 6100;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes TestContentDiv and opens CommentContentDiv, hidden with display: none until the
        /// Comment tab is chosen, along with its nested full-width tables; 50992 + 1114 = 52106 is
        /// the start of UpdatePanel3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control161() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                    </td>\r\n                                                </tr>\r\n                                            </table>\r\n                                        </td>\r\n                                    </tr>\r\n                                </table>\r\n                            </div>\r\n                            <div id=\"CommentContentDiv\" style=\"display: none;\">\r\n                                <table class=\"td_width_100_Perc\">\r\n                                    <tr>\r\n                                        <td class=\"center_align\">\r\n                                            <table class=\"td_width_100_Perc center_align\">\r\n                                                <tr>\r\n                                                    <td class=\"td_height_10\">\r\n                                                    </td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td colspan=\"2\">\r\n                                                        ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 50992;
            parameters[3] = 1114;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel3's template: 52235 + 66 = 52301.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control163() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 52235;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Multi-line text area for the comment, class TestContent_GridScroll, with MaxLength set
        /// to 1024, stored in CommentTextBox.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlCommentTextBox() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.CommentTextBox = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CommentTextBox";
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.CssClass = "TestContent_GridScroll";
            @__ctrl.MaxLength = 1024;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 52301;
            parameters[3] = 203;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel3's template: 52504 + 62 = 52566.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control164() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 52504;
            parameters[3] = 62;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel3: CommentTextBox between whitespace.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control162(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control163();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlCommentTextBox();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control164();
            @__parser.AddParsedSubObject(@__ctrl3);
        }
        
        /// <summary>
        /// Click of SelectLocCodeButton as an async trigger for the comment panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.AsyncPostBackTrigger @__BuildControl__control166() {
            System.Web.UI.AsyncPostBackTrigger @__ctrl;
            @__ctrl = new System.Web.UI.AsyncPostBackTrigger();
            @__ctrl.ControlID = "SelectLocCodeButton";
            @__ctrl.EventName = "Click";
            return @__ctrl;
        }
        
        /// <summary>
        /// UpdatePanel3 has the single SelectLocCodeButton trigger.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control165(System.Web.UI.UpdatePanelTriggerCollection @__ctrl) {
            System.Web.UI.AsyncPostBackTrigger @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control166();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Panel around the comment box, refreshed when SelectLocCodeButton is clicked; span 52106
        /// + 843 = 52949.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel3() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel3 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control162));
            @__ctrl.ID = "UpdatePanel3";
            this.@__BuildControl__control165(@__ctrl.Triggers);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 52106;
            parameters[3] = 843;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the comment tables, CommentContentDiv, the content cell and the tab layout table;
        /// 52949 + 434 = 53383, five short of the main cell's end at 24666 + 28722 = 53388.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control167() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                    </td>\r\n                                                </tr>\r\n                                            </table>\r\n                                        </td>\r\n                                    </tr>\r\n                                </table>\r\n                            </div>\r\n                        </td>\r\n                    </tr>\r\n                </table>\r\n            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 52949;
            parameters[3] = 434;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Main content cell, centred with background #dbdede: the tab strip, the three content
        /// divs and every panel of the Sample Details, Tests and Comment tabs. Its 29 children are
        /// added strictly in markup order, alternating literal markup with server controls, so
        /// moving a builder call reorders the rendered HTML.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control58() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "td_width_100_Perc top_alignment");
            @__ctrl.Align = "center";
            @__ctrl.BgColor = "#dbdede";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control59();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControlLblSampleDetails();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control60();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Label @__ctrl4;
            @__ctrl4 = this.@__BuildControlLblTests();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control61();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControlLblComment();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control62();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.HtmlControls.HtmlTable @__ctrl8;
            @__ctrl8 = this.@__BuildControltable1();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control74();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.UpdatePanel @__ctrl10;
            @__ctrl10 = this.@__BuildControlUpdatePanel10();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.LiteralControl @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control81();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.UpdatePanel @__ctrl12;
            @__ctrl12 = this.@__BuildControlUpdatePanel11();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control87();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.Label @__ctrl14;
            @__ctrl14 = this.@__BuildControlCurTestsSelectedLabel();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.LiteralControl @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control88();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.HiddenField @__ctrl16;
            @__ctrl16 = this.@__BuildControlAvailTestSelectAll();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.LiteralControl @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control89();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.WebControls.HiddenField @__ctrl18;
            @__ctrl18 = this.@__BuildControlSelectTestSelectAll();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.LiteralControl @__ctrl19;
            @__ctrl19 = this.@__BuildControl__control90();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.LiteralControl @__ctrl20;
            @__ctrl20 = this.@__BuildControl__control91();
            @__parser.AddParsedSubObject(@__ctrl20);
            System.Web.UI.UpdatePanel @__ctrl21;
            @__ctrl21 = this.@__BuildControlUpdatePanel4();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.LiteralControl @__ctrl22;
            @__ctrl22 = this.@__BuildControl__control122();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.LiteralControl @__ctrl23;
            @__ctrl23 = this.@__BuildControl__control123();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.UpdatePanel @__ctrl24;
            @__ctrl24 = this.@__BuildControlUpdatePanel9();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.LiteralControl @__ctrl25;
            @__ctrl25 = this.@__BuildControl__control130();
            @__parser.AddParsedSubObject(@__ctrl25);
            System.Web.UI.UpdatePanel @__ctrl26;
            @__ctrl26 = this.@__BuildControlUpdatePanel2();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.LiteralControl @__ctrl27;
            @__ctrl27 = this.@__BuildControl__control161();
            @__parser.AddParsedSubObject(@__ctrl27);
            System.Web.UI.UpdatePanel @__ctrl28;
            @__ctrl28 = this.@__BuildControlUpdatePanel3();
            @__parser.AddParsedSubObject(@__ctrl28);
            System.Web.UI.LiteralControl @__ctrl29;
            @__ctrl29 = this.@__BuildControl__control167();
            @__parser.AddParsedSubObject(@__ctrl29);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24666;
            parameters[3] = 28722;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The fourth outer row has the single main content cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control57(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control58();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Fourth row of the outer table; its span 24648 + 28755 = 53403 encloses the main cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control56() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control57(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 24648;
            parameters[3] = 28755;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace in the 5px spacer cell: 53448 + 14 = 53462.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control171() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 53448;
            parameters[3] = 14;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Spacer cell whose height is set through the typed Height property as "5px".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control170() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.Height = "5px";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control171();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 53431;
            parameters[3] = 36;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The fifth outer row has only the 5px spacer cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control169(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control170();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Fifth row of the outer table, a thin spacer; span 53413 + 69 = 53482.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control168() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control169(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 53413;
            parameters[3] = 69;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before UpdatePanel8: 53562 + 18 = 53580.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control175() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 53562;
            parameters[3] = 18;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the bottom bar's nested tables down to the first cell; 53669 + 588 = 54257, the
        /// start of MessageBox.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control177() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        <table width=\"98%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                            <tr>\r\n                                <td align=\"left\">\r\n                                    <table border=\"0\">\r\n                                        <tr>\r\n                                            <td align=\"left\">\r\n                                                <table border=\"0\">\r\n                                                    <tr>\r\n                                                        <td>\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 53669;
            parameters[3] = 588;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the MessageBox user control, stores it, and initializes it against the page
        /// before assigning its ID, the same sequence as DynamicUI.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private usercontrols_messagebox_ascx @__BuildControlMessageBox() {
            usercontrols_messagebox_ascx @__ctrl;
            @__ctrl = new usercontrols_messagebox_ascx();
            this.MessageBox = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(@__ctrl)).ID = "MessageBox";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 54257;
            parameters[3] = 50;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes MessageBox's cell and opens the next one; 54307 + 187 = 54494.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control178() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                        <td>\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 54307;
            parameters[3] = 187;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the MsgConfirmationBox user control and initializes it against the page before
        /// its ID is set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private samplelogin_msgconfirmationbox_ascx @__BuildControlMsgConfirmationBox() {
            samplelogin_msgconfirmationbox_ascx @__ctrl;
            @__ctrl = new samplelogin_msgconfirmationbox_ascx();
            this.MsgConfirmationBox = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(@__ctrl)).ID = "MsgConfirmationBox";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 54494;
            parameters[3] = 66;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the confirmation box's cell and opens the cell for UpdatePanel5; 54560 + 187 =
        /// 54747.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control179() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                        <td>\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 54560;
            parameters[3] = 187;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening whitespace of UpdatePanel5's template, 70 characters: 54880 + 70 = 54950.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control181() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                    ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 54880;
            parameters[3] = 70;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the FilterDataGrid user control. Its ID "FilterDataGrid" is what the async
        /// triggers on UpdatePanel7 and UpdatePanel6 name for its RowSelected event, so the ID here
        /// and those trigger builders must change together.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private samplelogin_filterdatagrid_ascx @__BuildControlFilterDataGrid() {
            samplelogin_filterdatagrid_ascx @__ctrl;
            @__ctrl = new samplelogin_filterdatagrid_ascx();
            this.FilterDataGrid = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(@__ctrl)).ID = "FilterDataGrid";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 54950;
            parameters[3] = 58;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace of UpdatePanel5's template: 55008 + 66 = 55074.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control182() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                                ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 55008;
            parameters[3] = 66;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel5: FilterDataGrid between whitespace.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control180(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control181();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            samplelogin_filterdatagrid_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControlFilterDataGrid();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control182();
            @__parser.AddParsedSubObject(@__ctrl3);
        }
        
        /// <summary>
        /// Click of SelectLocCodeButton as an async trigger for the filter grid's panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.AsyncPostBackTrigger @__BuildControl__control184() {
            System.Web.UI.AsyncPostBackTrigger @__ctrl;
            @__ctrl = new System.Web.UI.AsyncPostBackTrigger();
            @__ctrl.ControlID = "SelectLocCodeButton";
            @__ctrl.EventName = "Click";
            return @__ctrl;
        }
        
        /// <summary>
        /// UpdatePanel5 has the single SelectLocCodeButton trigger.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control183(System.Web.UI.UpdatePanelTriggerCollection @__ctrl) {
            System.Web.UI.AsyncPostBackTrigger @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control184();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Panel around FilterDataGrid, refreshed when SelectLocCodeButton is clicked. It is a
        /// direct child of UpdatePanel8's template, which is why it gets its TemplateControl set,
        /// unlike the other panels built inside table cells.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel5() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel5 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control180));
            @__ctrl.ID = "UpdatePanel5";
            this.@__BuildControl__control183(@__ctrl.Triggers);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 54747;
            parameters[3] = 726;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the filter cell and opens the cell for the batch window; 55473 + 187 = 55660.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control185() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                        <td>\r\n                                                            ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 55473;
            parameters[3] = 187;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the batch-number user control, stored in the field BatchNumWindow and given the
        /// ID "BatchNumWindow".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private samplelogin_batchnumbermodification_ascx @__BuildControlBatchNumWindow() {
            samplelogin_batchnumbermodification_ascx @__ctrl;
            @__ctrl = new samplelogin_batchnumbermodification_ascx();
            this.BatchNumWindow = @__ctrl;
            ((System.Web.UI.UserControl)(@__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(@__ctrl)).ID = "BatchNumWindow";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 55660;
            parameters[3] = 58;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the nested bottom-bar tables and adds spacing cells of widths 10 and 32; 55718 +
        /// 552 = 56270, the start of LblLabel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control186() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                                        </td>\r\n                                                    </tr>\r\n                                                </table>\r\n                                            </td>\r\n                                        </tr>\r\n                                    </table>\r\n                                </td>\r\n                                <td width=\"10\">\r\n                                </td>\r\n                                <td width=\"32\" align=\"right\">\r\n                                    ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 55718;
            parameters[3] = 552;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Label" in a right-aligned 32-wide cell, paired with LabelCheckBox in the next
        /// cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLblLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblLabel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblLabel";
            @__ctrl.Text = "Label";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 56270;
            parameters[3] = 65;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the caption cell and opens the check box cell; 56335 + 139 = 56474.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control187() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                                <td width=\"32\" align=\"left\">\r\n                                    ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 56335;
            parameters[3] = 139;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Check box next to "Label" with AutoPostBack false and no CheckedChanged handler, so its
        /// state reaches the server only with the next postback made by another control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlLabelCheckBox() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.LabelCheckBox = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LabelCheckBox";
            @__ctrl.AutoPostBack = false;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 56474;
            parameters[3] = 71;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes that cell, adds a 5-wide gap, and opens the cell for the Report caption; 56545 +
        /// 243 = 56788.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control188() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                                <td width=\"5\">\r\n                                </td>\r\n                                <td width=\"32\" align=\"right\" valign=\"middle\">\r\n                                    ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 56545;
            parameters[3] = 243;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Report", paired with ReceiptCheckBox in the next cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLblReport() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblReport = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblReport";
            @__ctrl.Text = "Report";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 56788;
            parameters[3] = 67;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the caption cell and opens the receipt check box cell; 56855 + 155 = 57010.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control189() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                                <td width=\"32\" align=\"left\" valign=\"middle\">\r\n                                    ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 56855;
            parameters[3] = 155;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Check box with no declared properties beyond its ID and skin; its Checked state is read
        /// on the server only when some other control posts back.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlReceiptCheckBox() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.ReceiptCheckBox = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ReceiptCheckBox";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 57010;
            parameters[3] = 52;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the check box cell and opens the 89-wide cell for the login image; 57062 + 242 =
        /// 57304.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control190() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                                <td width=\"5\">\r\n                                </td>\r\n                                <td width=\"89\" align=\"left\" valign=\"middle\">\r\n                                    ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 57062;
            parameters[3] = 242;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// 89×32 image button with alt "Login", wired to LogInButton1_Click. Unlike LogInButton, it
        /// starts visible, and clicking it posts back from inside UpdatePanel8.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlLogInButton1() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.LogInButton1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LogInButton1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Login");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.LogInButton1_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 57304;
            parameters[3] = 184;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the bottom-bar table; 57488 + 278 = 57766.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control191() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                                <td width=\"19\" valign=\"middle\">\r\n                                    &nbsp;\r\n                                </td>\r\n                            </tr>\r\n                        </table>\r\n                    ");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 57488;
            parameters[3] = 278;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content template of UpdatePanel8, in order: MessageBox, MsgConfirmationBox, UpdatePanel5
        /// with FilterDataGrid, BatchNumWindow, the Label and Report captions with their check
        /// boxes, and LogInButton1, with 10 markup literals around them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control176(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control177();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            usercontrols_messagebox_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControlMessageBox();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control178();
            @__parser.AddParsedSubObject(@__ctrl3);
            samplelogin_msgconfirmationbox_ascx @__ctrl4;
            @__ctrl4 = this.@__BuildControlMsgConfirmationBox();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control179();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.UpdatePanel @__ctrl6;
            @__ctrl6 = this.@__BuildControlUpdatePanel5();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control185();
            @__parser.AddParsedSubObject(@__ctrl7);
            samplelogin_batchnumbermodification_ascx @__ctrl8;
            @__ctrl8 = this.@__BuildControlBatchNumWindow();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control186();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.Label @__ctrl10;
            @__ctrl10 = this.@__BuildControlLblLabel();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.LiteralControl @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control187();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.CheckBox @__ctrl12;
            @__ctrl12 = this.@__BuildControlLabelCheckBox();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control188();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.Label @__ctrl14;
            @__ctrl14 = this.@__BuildControlLblReport();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.LiteralControl @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control189();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.CheckBox @__ctrl16;
            @__ctrl16 = this.@__BuildControlReceiptCheckBox();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.LiteralControl @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control190();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.WebControls.ImageButton @__ctrl18;
            @__ctrl18 = this.@__BuildControlLogInButton1();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.LiteralControl @__ctrl19;
            @__ctrl19 = this.@__BuildControl__control191();
            @__parser.AddParsedSubObject(@__ctrl19);
        }
        
        /// <summary>
        /// Bottom-bar panel; span 53580 + 4240 = 57820 ends where the trailing whitespace in
        /// __BuildControl__control192 starts. UpdatePanel5 is nested inside its template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel8() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel8 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control176));
            @__ctrl.ID = "UpdatePanel8";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 53580;
            parameters[3] = 4240;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after UpdatePanel8: 57820 + 14 = 57834, five short of the cell's end at 53510
        /// + 4329 = 57839.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control192() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 57820;
            parameters[3] = 14;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Bottom-bar cell, background #dbdede, middle and right aligned through typed properties,
        /// wrapping UpdatePanel8.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control174() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.BgColor = "#dbdede";
            @__ctrl.VAlign = "middle";
            @__ctrl.Align = "right";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control175();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.UpdatePanel @__ctrl2;
            @__ctrl2 = this.@__BuildControlUpdatePanel8();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control192();
            @__parser.AddParsedSubObject(@__ctrl3);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 53510;
            parameters[3] = 4329;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The last outer row has only the bottom-bar cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control173(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control174();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Sixth and last row of the outer table; span 53492 + 4362 = 57854.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control172() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control173(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 53492;
            parameters[3] = 4362;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// The outer table's six rows, top to bottom: spacer, location row, spacer, main tab area,
        /// 5px spacer and bottom bar. Every row is built and added here, before the table is
        /// returned.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control3(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control52();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control56();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control168();
            @__ctrl.Add(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control172();
            @__ctrl.Add(@__ctrl6);
        }
        
        /// <summary>
        /// Outer layout table of ContentPlaceHolder3, ID "table", with classes for full width,
        /// centring and full height. Its span 16342 + 41526 = 57868 is exactly where the trailing
        /// line-break literal in __BuildControl__control193 starts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTable @__BuildControltable() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.table = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "table";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TableStyle center_align middle_align td_height_100_pers");
            this.@__BuildControl__control3(@__ctrl.Rows);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 16342;
            parameters[3] = 41526;
            parameters[4] = false;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Final line break of the content: 57868 + 2 = 57870, the end of the ContentPlaceHolder3
        /// markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control193() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n");
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 57868;
            parameters[3] = 2;
            parameters[4] = true;
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Body of the ContentPlaceHolder3 content: a leading whitespace literal, the outer table,
        /// and a trailing line break. Calling __BuildControltable here builds the whole nested
        /// tree, though each UpdatePanel's content waits until that panel instantiates its
        /// template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTable @__ctrl2;
            @__ctrl2 = this.@__BuildControltable();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control193();
            @__parser.AddParsedSubObject(@__ctrl3);
        }
        #endregion
        
        // Initialize Tree
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.samplelogin_samplelogin_aspx @__ctrl) {
            // Page-level settings applied before any content exists. MasterPageFile can only be
            // set this early in the life cycle, no later than PreInit, so it is set during
            // FrameworkInitialize; the title is "Sample Login".
            @__ctrl.MasterPageFile = "~/MasterPage/MasterPage.master";
            @__ctrl.Title = "Sample Login";
            // Event validation is off, so postbacks are not checked against the event targets and
            // values registered at render time; for example, a value added to a list on the client
            // does not make the postback fail.
            @__ctrl.EnableEventValidation = false;
            // View state is signed with a MAC, so a changed __VIEWSTATE field is rejected on
            // postback, and with ViewStateEncryptionMode.Never it is not encrypted.
            @__ctrl.EnableViewStateMac = true;
            @__ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            // Runs before the content templates are registered, so an InitializeCulture override
            // in the base class can set the culture before any control is created.
            this.InitializeCulture();
            // Registers the two template delegates by placeholder name. The master page must
            // define placeholders named "head" and "ContentPlaceHolder3", or the framework throws
            // when it matches this content to them.
            this.AddContentTemplate("head", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("ContentPlaceHolder3", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The two line breaks around the Content blocks are kept as literal children of the
            // page.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Order matters: base setup first, then SetStringResourcePointer so that rendering can
        /// read __stringResource, then the control tree, then the file dependencies the constructor
        /// stored. The string resource and the dependency object are the shared statics, so every
        /// instance uses the same ones.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.samplelogin_samplelogin_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.samplelogin_samplelogin_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed value for this page type. The framework uses the type hash when it
        /// writes and checks view state, so it must stay the same between the response that wrote
        /// the view state and the postback that sends it back.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 277036014;
        }
        
        /// <summary>
        /// IHttpHandler entry point; it forwards to Page.ProcessRequest, which runs the full page
        /// life cycle: FrameworkInitialize, building the content templates, raising events and
        /// rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
