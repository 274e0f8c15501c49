/*
 * Builds and renders a results-entry page for one sample and one analysis. The page has a head
 * with a title, stylesheets and client scripts, and a form whose UpdatePanel holds detail labels,
 * date and time fields, dilution and analyst inputs, an editable result grid, hidden fields and
 * action buttons. The constructor fills shared static state once. FrameworkInitialize then points
 * the page at its string resource, creates every control through the __BuildControl methods in
 * markup order, and registers the file dependencies. __Render__control1 writes the outer markup,
 * renders head and form by index, and writes control ClientIDs into inline script. Every control
 * and written chunk is reported to optional PageInspector trace helpers, which are found by
 * reflection and skipped when absent.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    /// The page class derives from MultiComponent, which this file does not declare. The control
    /// fields assigned below, such as LblAnal and multiCompResultGridView, and the event handlers
    /// wired here are inherited from it. Renaming a control or handler in one class therefore means
    /// renaming it in the other as well. IHttpHandler is satisfied through ProcessRequest at the
    /// end of the class.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class resultsentry_multicomponent_aspx : MultiComponent, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of the page type. The first constructor sets it to true after
        /// filling the two statics below, so later instances skip reading the resource and building
        /// the dependency list.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the page's embedded string resource as returned by ReadStringResource.
        /// FrameworkInitialize passes it to SetStringResourcePointer so that the
        /// WriteUTF8ResourceString calls in __Render__control1 can copy byte ranges out of it.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped form of the two app-relative paths listed in the constructor.
        /// AddWrappedFileDependencies registers it on every instance during FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Static field initializers run once, in textual order, when the type is first used, so
        /// each helper is looked up only once per application domain. Any of the three may end up
        /// null. Each wrapper method tests for null before invoking, so tracing turns off quietly
        /// instead of failing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = ASP.resultsentry_multicomponent_aspx.__PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Lookup for the helper that opens a trace span around one chunk of written output. The
        /// __Render__ methods call it just before each Write.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = ASP.resultsentry_multicomponent_aspx.__PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Lookup for the helper that closes the span opened by BeginRenderTracing. The __Render__
        /// methods alternate the two calls around each chunk they write.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = ASP.resultsentry_multicomponent_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Each instance records its own app-relative path. Only the first instance fills the
        /// shared string resource and dependency list. Every instance then raises the request's
        /// script timeout.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public resultsentry_multicomponent_aspx() {
            this.AppRelativeVirtualPath = "~/ResultsEntry/MultiComponent.aspx";
            // Instances after the first see the flag set and reuse the statics. The flag is
            // written last, after both statics hold their values, so a true flag implies both are
            // filled.
            if ((ASP.resultsentry_multicomponent_aspx.@__initialized == false)) {
                ASP.resultsentry_multicomponent_aspx.@__stringResource = this.ReadStringResource();
                // Both the markup file and its code file are listed. Editing either one then
                // invalidates the compiled page that depends on them.
                string[] fileDependencies = new string[2];
                fileDependencies[0] = "~/ResultsEntry/MultiComponent.aspx";
                fileDependencies[1] = "~/ResultsEntry/MultiComponent.aspx.cs";
                ASP.resultsentry_multicomponent_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                ASP.resultsentry_multicomponent_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds. 30000000 seconds is about 347 days (30,000,000
            // / 86,400 ≈ 347.2) before the runtime may end the request.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Resolves one public helper on the TraceHelpers type by its name. Type.GetType is called
        /// with throwOnError false, so a missing tracing assembly yields null instead of an
        /// exception, and this method then returns null. GetMethod also returns null when no method
        /// of that name exists. Either way the caller gets a null it has to test.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type traceHelperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, " +
                    "Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture" +
                    "=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type means the tracing assembly could not be loaded. Skipping GetMethod here
            // avoids a NullReferenceException during static initialization, which would make the
            // whole page type unusable.
            if ((traceHelperType != null)) {
                return traceHelperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Reports a newly built control with its trace arguments. The array is passed unchanged as
        /// the helper's parameter list, so its length and order must match what the helper expects.
        /// Invoke gets a null target because the helper is static. When the lookup failed, the call
        /// does nothing and the control is returned as usual.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((ASP.resultsentry_multicomponent_aspx.__PageInspector_SetTraceDataMethod != null)) {
                ASP.resultsentry_multicomponent_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a trace span before one chunk is written. The arguments are the writer, the page
        /// path, two numbers and a flag, passed through unchanged. Without the helper this is a
        /// no-op.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.resultsentry_multicomponent_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.resultsentry_multicomponent_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the previous Begin call. It only receives the writer. It is a
        /// no-op when the helper was not found.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.resultsentry_multicomponent_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.resultsentry_multicomponent_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the head's title element. It gets no child controls: its content comes from
        /// __Render__control3, installed as a render delegate, which lets the title combine
        /// localized captions with values taken from the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            // With a render method delegate set, the title calls this delegate instead of
            // rendering its own child controls. The delegate receives the title itself as
            // parameterContainer.
            global::System.Web.UI.RenderMethod renderMethod7 = this.@__Render__control3;
            @__ctrl.SetRenderMethodDelegate(renderMethod7);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        600, 
                        7, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the title text. The text is a localized caption, the request's SampNo value, a
        /// space and comma, a second localized caption, then the CompName value, with both request
        /// values HTML-encoded. The method opens with an End call and closes with a Begin call, so
        /// its spans do not pair up inside it. Each Begin/End pair in the middle brackets exactly
        /// one Write.
        /// </summary>
        private void @__Render__control3(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        607, 
                        10, 
                        true});
            @__w.Write("\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        617, 
                        219, 
                        false});
            // Request[...] looks through query string, form, cookies and server variables in turn.
            // If SampNo or CompName is absent it returns null, and ToString() then throws, so both
            // values must come with every request. HtmlEncode turns characters like < and & into
            // entities, so A<B is written as A&lt;B. Example: SampNo=S100 and CompName=PB produce
            // the text for id 11973, then " S100 ,", the text for id 11427, then " PB".
            @__w.Write(global::UICommonFunctions.@GetI18NString(11973, "Component Result entry for sample") + " " + System.Web.HttpUtility.HtmlEncode(Request[ "SampNo"].ToString()) + " ," + UICommonFunctions.GetI18NString(11427, "Analysis") + " " + System.Web.HttpUtility.HtmlEncode(Request[ "CompName"].ToString()));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        836, 
                        6, 
                        true});
            @__w.Write("\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        842, 
                        8, 
                        false});
        }
        
        /// <summary>
        /// Static head markup for a base element with target _self. Links and form posts in this
        /// document then open in the same window or frame, unless a link names its own target.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            // Unlike the literals built for the UpdatePanel template, the head literals leave
            // TemplateControl unset.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\" />\r\n    ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        850, 
                        35, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the first stylesheet link. HtmlLink resolves the ~ in Href against the
        /// application root when it renders, so the link stays correct however deep the page sits
        /// in the site. rel and type are set as plain attributes and rendered as written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "~/Css/LWCss.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        885, 
                        64, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Second stylesheet link, added to the head after LWCss.css. In the browser's cascade, its
        /// rules win over rules of equal specificity from the first sheet.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "~/Css/GalleVan.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        955, 
                        70, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the literal that carries the head's client script. Common.js is loaded first. The
        /// dialog helpers call openModalDialog, which this literal does not define, so it has to
        /// come from that file. Each dialog URL ends with "&amp;Test= RS" plus the current time in
        /// milliseconds, so repeated opens request distinct URLs; a time of 1000 gives "&amp;Test=
        /// RS1000". The getBoxObjectFor function sums offsetLeft and offsetTop up the offsetParent
        /// chain, then subtracts each ancestor's scroll offsets, skipping scrollTop for TR
        /// elements. An element at offsetLeft 10 inside a parent at offsetLeft 100 that is scrolled
        /// 20 yields x 90.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            // The literal is passed to the browser as written; the server neither parses nor
            // checks it. getQuerystring escapes [ and ] in the key, matches ?key= or &key=, and
            // returns the text up to the next & or #. For a URL ending ?SampNo=S1&CompName=PB,
            // getQuerystring('CompName','') returns PB. A missing key returns the default, or the
            // empty string when the default is null. The value comes back still URL-encoded.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    <script src=\"../Scripts/Common.js\" type=\"text/javascript\"></script>\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n        var SaveClick = false;\r\n        function SaveClickOccur()\r\n        {\r\n            //SaveClick = true;\r\n            window.returnValue = true;\r\n            self.close();\r\n        }\r\n        function CloseWindow()\r\n        {\r\n            if (SaveClick)\r\n                window.returnValue = true;\r\n            self.close();\r\n        }\r\n        function SetValidateImageOn(object)\r\n        {\r\n            object.src = \"../images/ValidateHov.gif\";\r\n        }\r\n        function SetValidateImageOff(object)\r\n        {\r\n            object.src = \"../images/ValidateReg.gif\";\r\n        }\r\n        function centreWindow()\r\n        {\r\n            if (window.outerWidth)\r\n            {\r\n                window.moveTo(screen.width / 2 - window.outerWidth / 2, screen.height / 2 - window.outerHeight / 2);\r\n            }\r\n        }\r\n        // Method for getting QueryString values\r\n        function getQuerystring(key, default_)\r\n        {\r\n            if (default_ == null) default_ = \"\";\r\n            key = key.replace(/[\\[]/, \"\\\\\\[\").replace(/[\\]]/, \"\\\\\\]\");\r\n            var regex = new RegExp(\"[\\\\?&]\" + key + \"=([^&#]*)\");\r\n            var qs = regex.exec(window.location.href);\r\n            if (qs == null)\r\n                return default_;\r\n            else\r\n                return qs[1];\r\n        }\r\n\r\n        function SampleComments_Click()\r\n        {\r\n            openModalDialog('SampleComments.aspx?SampNo=' + getQuerystring('SampNo', '') + '&Test= RS' + (new Date()).getTime(), 'Sample Comments', 'dialogHeight: 180px; dialogWidth: 370px; edge: Raised; center: Yes; resizable: No; status: No;dialogLeft:300;dialogTop:250');\r\n        }\r\n        function AnalysisComments_Click()\r\n        {\r\n            openModalDialog('AnalysisComments.aspx?CompName=' + getQuerystring('CompName', '') + '&SampNo=' + getQuerystring('SampNo', '') + '&Test= RS' + (new Date()).getTime(), 'Analysis Comments', 'dialogHeight: 201px; dialogWidth: 380px; edge: Raised; center: Yes; resizable: No; status: No;dialogLeft:300;dialogTop:250');\r\n        }\r\n        function SampleSpecInfo_Click()\r\n        {\r\n            openModalDialog('../WebExplorer/LWSpecInfo.aspx?acode=_SAMPLE_&SampNo=' + getQuerystring('SampNo', '') + '&Test= RS' + (new Date()).getTime(), 'Sample Spec Info', 'dialogHeight: 640px; dialogWidth: 900px; edge: Raised; center: Yes; resizable: No; status: No');\r\n        }\r\n        function AnalysisSpecInfo_Click()\r\n        {\r\n            openModalDialog('../WebExplorer/LWSpecInfo.aspx?acode=' + getQuerystring('CompName', '') + '&SampNo=' + getQuerystring('SampNo', '') + '&Test= RS' + (new Date()).getTime(), 'Analysis Spec Info', 'dialogHeight: 640px; dialogWidth: 900px; edge: Raised; center: Yes; resizable: No; status: No');\r\n        }\r\n\r\n    </script>\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n        //A method required for infragistics grid which is not a part of Mozilla 3.6\r\n        document.getBoxObjectFor = function (el)\r\n        {\r\n            var pos = {};\r\n\r\n            pos.x = el.offsetLeft;\r\n            pos.y = el.offsetTop;\r\n            parent = el.offsetParent;\r\n            if (parent != el)\r\n            {\r\n                while (parent)\r\n                {\r\n                    pos.x += parent.offsetLeft;\r\n                    pos.y += parent.offsetTop;\r\n                    parent = parent.offsetParent;\r\n                }\r\n            }\r\n\r\n            parent = el.offsetParent;\r\n            while (parent && parent != document.body)\r\n            {\r\n                pos.x -= parent.scrollLeft;\r\n                if (parent.tagName != 'TR')\r\n                {\r\n                    pos.y -= parent.scrollTop;\r\n                }\r\n                parent = parent.offsetParent;\r\n            }\r\n\r\n            return pos;\r\n        };  \r\n    </script>\r\n    <script src=\"../Scripts/GalleVan.js\" type=\"text/javascript\"></script>\r\n");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        1025, 
                        4003, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head and attaches its children through IParserAccessor.AddParsedSubObject,
        /// the same path used when markup is parsed. __BuildControlTree adds this HtmlHead first,
        /// so it becomes Controls[0] of the page, which __Render__control1 renders by index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // Head children are added in this order: title, base tag, two stylesheets, then the
            // script literal. The script sits after the stylesheets and before GalleVan.js.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            // Control implements IParserAccessor explicitly, so the cast is needed. One accessor
            // instance serves all five additions below.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.LiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl7);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        573, 
                        4462, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace that sits between the form's opening tag and the ScriptManager. It is kept as
        /// a literal so the rendered text follows the markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7313, 
                        6, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the page's ScriptManager and stores it in ScriptManager1. It is added to the
        /// form before UpdatePanel1, and an UpdatePanel needs a ScriptManager on the page to work.
        /// EnableScriptGlobalization sends the current culture's number and date formats to client
        /// script. EnableScriptLocalization lets script resources be chosen by UI culture.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            this.ScriptManager1 = @__ctrl;
            @__ctrl.ID = "ScriptManager1";
            @__ctrl.EnableScriptGlobalization = true;
            @__ctrl.EnableScriptLocalization = true;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7319, 
                        154, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the ScriptManager and UpdatePanel1 in the form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7473, 
                        6, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening markup of the panel content: an outer table, its left cell, nested tables, and
        /// the bold cell that holds the Analysis caption. Like every control built for the panel
        /// template, it gets TemplateControl set to this page. That is the control used to resolve
        /// paths for controls created from the template.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            <table width=\"100%\">\r\n                <tr>\r\n                    <td valign=\"top\" align=\"left\">\r\n                        <table>\r\n                            <tr>\r\n                                <td align=\"left\">\r\n                                    <table width=\"100%\">\r\n                                        <tr>\r\n                                            <td align=\"left\">\r\n                                                <b>\r\n                                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7556, 
                        500, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the static Analysis caption label. ApplyStyleSheetSkin runs before ID and Text
        /// are set, so a theme's stylesheet skin is applied first and the values assigned after it
        /// take precedence. The same order is used in every skinned builder below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblAnal() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // The inherited field is assigned first, so code-behind referring to LblAnal gets this
            // instance. The field stays null until the UpdatePanel instantiates its template.
            this.LblAnal = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblAnal";
            @__ctrl.Text = "Analysis";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        8056, 
                        67, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the bold caption cell with a colon and opens the cell for the analysis value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":</b>\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        8123, 
                        169, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Blue value label next to the Analysis caption. No Text is set here, so it renders empty
        /// until something assigns it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblAnalysis() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblAnalysis = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblAnalysis";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        8292, 
                        72, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the analysis value cell and opens a bold cell for the Validated caption in the
        /// same row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                <b>\r\n                                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        8364, 
                        221, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Static Validated caption label. It sits in the same table row as the Analysis pair.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblVal() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblVal = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblVal";
            @__ctrl.Text = "Validated";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        8585, 
                        67, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the Validated caption with a colon and opens the cell for its value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":</b>\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        8652, 
                        169, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Blue label for the validated value. It starts without text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblValidated() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblValidated = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblValidated";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        8821, 
                        73, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Ends the first detail row and starts the second with a cell for the Location Code
        /// caption. Unlike the first row, the captions in this row are not bold.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        8894, 
                        257, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Static Location Code caption label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblLocCode() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblLocCode = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblLocCode";
            @__ctrl.Text = "Location Code";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        9151, 
                        75, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the colon after the Location Code caption and opens the value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        9226, 
                        165, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Blue label for the location code value. It starts without text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblLocationCode() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblLocationCode = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblLocationCode";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        9391, 
                        76, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the location value cell and opens the cell for the Units caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        9467, 
                        164, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Static Units caption label, sharing the second row with Location Code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblUnit() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblUnit = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblUnit";
            @__ctrl.Text = "Units";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        9631, 
                        64, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the colon after Units and opens its value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        9695, 
                        165, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Blue label for the units value. It starts without text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblUnits() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblUnits = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblUnits";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        9860, 
                        69, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the units cell and ends the second row. The next literal opens the third row. The
        /// two literals render back to back, so the output is the same as one combined fragment.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                        </tr>\r\n                                        ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        9929, 
                        140, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the third row and its first cell, which will hold the Start date caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control20() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                        <tr>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        10802, 
                        159, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Static Start date caption label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblStartdate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblStartdate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblStartdate";
            @__ctrl.Text = "Start date";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        10961, 
                        74, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the start-date value cell with position relative and z-index 501. The matching
        /// end-date cell below uses 500, so the start-date cell stacks above it, and content from
        /// the start-date cell that overlaps the end-date row is drawn on top.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control21() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":\r\n                                            </td>\r\n                                            <td align=\"left\" style=\"position: relative; z-index: 501\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        11035, 
                        206, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Start-date text box, disabled and 75 pixels wide. A disabled input is not sent with the
        /// form post, so on postback the server keeps the Text it holds from view state rather than
        /// a value changed in the browser. calendarButtonExtender targets this control by its ID.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTxtStartDate() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtStartDate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtStartDate";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.Enabled = false;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(75D, System.Web.UI.WebControls.UnitType.Pixel);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        11241, 
                        153, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens a span with class CalenderCss around the start-date calendar button. The span is
        /// closed by control23.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("<span class=\"CalenderCss\">");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        11394, 
                        26, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Image button that the calendar extender uses as its popup trigger, showing Calendar.gif
        /// with a tooltip. Its ID is referenced by calendarButtonExtender.PopupButtonID, so
        /// renaming it requires updating the extender.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlImageButtonStartDate() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.ImageButtonStartDate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ImageButtonStartDate";
            @__ctrl.ToolTip = "Click to view Calender";
            @__ctrl.ImageUrl = "~/WebExplorer/Images/Calendar.gif";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        11420, 
                        195, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the CalenderCss span opened before the image button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control23() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("</span>\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        11615, 
                        57, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Attaches a popup calendar to TxtStartDate, opened by ImageButtonStartDate.
        /// TargetControlID and PopupButtonID are plain ID strings looked up near the extender, so
        /// both must match the IDs set above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.CalendarExtender @__BuildControlcalendarButtonExtender() {
            AjaxControlToolkit.CalendarExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.CalendarExtender();
            this.calendarButtonExtender = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "calendarButtonExtender";
            @__ctrl.TargetControlID = "TxtStartDate";
            @__ctrl.PopupButtonID = "ImageButtonStartDate";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        11672, 
                        188, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the start-date cell and opens the cell for the Start time caption in the same
        /// row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control24() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        11860, 
                        164, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Static Start time caption label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblStarttime() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblStarttime = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblStarttime";
            @__ctrl.Text = "Start time";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        12024, 
                        74, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the colon after Start time and opens its value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control25() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        12098, 
                        165, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Start-time text box, 75 pixels wide. Unlike the date boxes it stays enabled, so its
        /// typed value is posted with the form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTxtStartTime() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtStartTime = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtStartTime";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(75D, System.Web.UI.WebControls.UnitType.Pixel);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        12263, 
                        84, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the third row and opens the fourth, starting with the cell for the End date
        /// caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control26() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        12347, 
                        257, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Static End date caption label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblEnddate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblEnddate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblEnddate";
            @__ctrl.Text = "End date";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        12604, 
                        70, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the end-date value cell with z-index 500, one below the start-date cell's 501.
        /// That keeps the start-date cell stacked above this row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control27() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":\r\n                                            </td>\r\n                                            <td align=\"left\" style=\"position: relative; z-index: 500\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        12674, 
                        206, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// End-date text box, disabled and 75 pixels wide like the start date. Its value is not
        /// posted back from the browser, and CalendarExtender1 targets it by ID.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTxtEndDate() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtEndDate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtEndDate";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.Enabled = false;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(75D, System.Web.UI.WebControls.UnitType.Pixel);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        12880, 
                        151, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the CalenderCss span around the end-date calendar button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control28() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("<span class=\"CalenderCss\">");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        13031, 
                        26, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Image button that opens the end-date calendar. CalendarExtender1 refers to it through
        /// PopupButtonID.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlImageButtonEndDate() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.ImageButtonEndDate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ImageButtonEndDate";
            @__ctrl.ToolTip = "Click to view Calender";
            @__ctrl.ImageUrl = "~/WebExplorer/Images/Calendar.gif";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        13057, 
                        193, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the span around the end-date button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control29() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("</span>\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        13250, 
                        57, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Popup calendar for TxtEndDate, triggered by ImageButtonEndDate. It has the same wiring
        /// as calendarButtonExtender, and its two ID strings must follow any renaming of those
        /// controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.CalendarExtender @__BuildControlCalendarExtender1() {
            AjaxControlToolkit.CalendarExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.CalendarExtender();
            this.CalendarExtender1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "CalendarExtender1";
            @__ctrl.TargetControlID = "TxtEndDate";
            @__ctrl.PopupButtonID = "ImageButtonEndDate";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        13307, 
                        179, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the end-date cell and opens the cell for the End time caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control30() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        13486, 
                        164, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Static End time caption label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblEndtime() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblEndtime = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblEndtime";
            @__ctrl.Text = "End time";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        13650, 
                        70, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the colon after End time and opens its value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control31() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        13720, 
                        165, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// End-time text box, enabled and 75 pixels wide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTxtEndTime() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtEndTime = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtEndTime";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(75D, System.Web.UI.WebControls.UnitType.Pixel);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        13885, 
                        82, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Ends the fourth row and opens the fifth, whose first cell is fixed at 20% of the table
        /// width for the Dilution factor caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control32() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                            <td align=\"left\" width=\"20%\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        13967, 
                        269, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Static Dilution factor caption label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblDilutionfactor() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblDilutionfactor = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblDilutionfactor";
            @__ctrl.Text = "Dilution factor";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        14236, 
                        84, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the colon after Dilution factor and opens its value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control33() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        14320, 
                        165, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Editable dilution text box with blue text. It has no width set, so the browser's default
        /// input width applies.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTxtDilution() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtDilution = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtDilution";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        14485, 
                        99, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the dilution cell and opens the cell for the Analyst caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control34() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        14584, 
                        164, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Static Analyst caption label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblAnalyst() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblAnalyst = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblAnalyst";
            @__ctrl.Text = "Analyst";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        14748, 
                        69, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the colon after Analyst and opens its value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control35() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(":\r\n                                            </td>\r\n                                            <td align=\"left\">\r\n                                                ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        14817, 
                        165, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Editable analyst text box with blue text, styled like the dilution box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTxtAnalyst() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtAnalyst = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtAnalyst";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        14982, 
                        98, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the detail table and its row, adds a 20-pixel spacer row and an empty row, then
        /// opens the cell that will hold the result grid.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control36() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                        </tr>\r\n                                    </table>\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td height=\"20px\">\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td>\r\n                                    \r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td>\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        15080, 
                        672, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the Component Name header caption. The column builder has already set Header.Text
        /// to the same string, so this call and the next leave the caption unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control39(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Component Name";
        }
        
        /// <summary>
        /// Sets the same caption again on the same header object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control40(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Component Name";
        }
        
        /// <summary>
        /// Builds the first grid column. Its Key and DataFieldName both equal "Component Name",
        /// space included. The key must match the EditingColumnSetting for this column and the
        /// grid's DataKeyFields. It takes 35% of the grid's width, about 150 pixels of the 430 (430
        /// × 0.35 = 150.5).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control38() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "Component Name";
            @__ctrl.DataFieldName = "Component Name";
            @__ctrl.Header.Text = "Component Name";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(35D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Hidden = false;
            this.@__BuildControl__control39(@__ctrl.Header);
            this.@__BuildControl__control40(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the Violation caption. It matches the Header.Text set by the column builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control42(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Violation";
        }
        
        /// <summary>
        /// Repeats the Violation caption on the same header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control43(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Violation";
        }
        
        /// <summary>
        /// Builds the Violation column bound to the Violation field, 20% wide, about 86 pixels of
        /// 430. Width is set before the header text here; the order makes no difference to the
        /// result.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control41() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "Violation";
            @__ctrl.DataFieldName = "Violation";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Header.Text = "Violation";
            this.@__BuildControl__control42(@__ctrl.Header);
            this.@__BuildControl__control43(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the Result header caption, the same as the text already assigned.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control45(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Result";
        }
        
        /// <summary>
        /// Repeats the Result caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control46(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "Result";
        }
        
        /// <summary>
        /// Builds the Result column, 20% wide. It is the only column whose EditingColumnSetting
        /// leaves it writable, so it is where users type values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control44() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "Result";
            @__ctrl.DataFieldName = "Result";
            @__ctrl.Header.Text = "Result";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Hidden = false;
            this.@__BuildControl__control45(@__ctrl.Header);
            this.@__BuildControl__control46(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the MDL header caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control48(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "MDL";
        }
        
        /// <summary>
        /// Repeats the MDL caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control49(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "MDL";
        }
        
        /// <summary>
        /// Builds the MDL column, 15% wide, about 65 pixels. The four visible columns add up to 35
        /// + 20 + 20 + 15 = 90% of the grid width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control47() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "MDL";
            @__ctrl.DataFieldName = "MDL";
            @__ctrl.Header.Text = "MDL";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(15D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Hidden = false;
            this.@__BuildControl__control48(@__ctrl.Header);
            this.@__BuildControl__control49(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the ViolationValue caption. It is never shown because the column is hidden.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control51(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "ViolationValue";
        }
        
        /// <summary>
        /// Repeats the ViolationValue caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control52(Infragistics.Web.UI.GridControls.GridFieldCaption @__ctrl) {
            @__ctrl.Text = "ViolationValue";
        }
        
        /// <summary>
        /// Builds a hidden column bound to ViolationValue. It has no width and is not displayed,
        /// but it stays in the grid's column set, so the field's value is still carried on each
        /// row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control50() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "ViolationValue";
            @__ctrl.DataFieldName = "ViolationValue";
            @__ctrl.Header.Text = "ViolationValue";
            @__ctrl.Hidden = true;
            this.@__BuildControl__control51(@__ctrl.Header);
            this.@__BuildControl__control52(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the grid's column collection. Columns display left to right in the order they are
        /// added, and with AutoGenerateColumns false these are the only columns the grid shows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control37(Infragistics.Web.UI.GridControls.GridFieldCollection @__ctrl) {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control38();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control41();
            @__ctrl.Add(@__ctrl2);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control44();
            @__ctrl.Add(@__ctrl3);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control47();
            @__ctrl.Add(@__ctrl4);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control50();
            @__ctrl.Add(@__ctrl5);
        }
        
        /// <summary>
        /// Paging behavior with 15 rows per page and a NumericFirstLast pager; QuickPages is set to
        /// 2. With 40 rows the grid has 3 pages of 15, 15 and 10 rows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Paging @__BuildControl__control54() {
            Infragistics.Web.UI.GridControls.Paging @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Paging();
            @__ctrl.PagerMode = Infragistics.Web.UI.GridControls.PagerMode.NumericFirstLast;
            @__ctrl.PageSize = 15;
            @__ctrl.QuickPages = 2;
            return @__ctrl;
        }
        
        /// <summary>
        /// Marks the Result column as editable. The ColumnKey must equal the column's Key exactly,
        /// or the setting does not apply to it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting @__BuildControl__control59() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "Result";
            @__ctrl.ReadOnly = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Makes the Component Name column read-only. That column also serves as the grid's data
        /// key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting @__BuildControl__control60() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "Component Name";
            @__ctrl.ReadOnly = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Makes the Violation column read-only.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting @__BuildControl__control61() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "Violation";
            @__ctrl.ReadOnly = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Makes the MDL column read-only.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting @__BuildControl__control62() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "MDL";
            @__ctrl.ReadOnly = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Makes the hidden ViolationValue column read-only as well.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting @__BuildControl__control63() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "ViolationValue";
            @__ctrl.ReadOnly = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Registers one editing setting per column, covering all five column keys. Only Result is
        /// left writable.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control58(Infragistics.Web.UI.GridControls.EditingColumnSettings @__ctrl) {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control59();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control60();
            @__ctrl.Add(@__ctrl2);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control61();
            @__ctrl.Add(@__ctrl3);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control62();
            @__ctrl.Add(@__ctrl4);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control63();
            @__ctrl.Add(@__ctrl5);
        }
        
        /// <summary>
        /// Names the client functions to call when a cell enters and leaves edit mode. These are
        /// names, not code, so functions with these exact names must exist in the page's script.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control64(Infragistics.Web.UI.GridControls.CellEditingClientEvents @__ctrl) {
            @__ctrl.EnteringEditMode = "onCellEditEnter";
            @__ctrl.ExitedEditMode = "onCellEditExited";
        }
        
        /// <summary>
        /// Lets a keypress in a selected cell start edit mode.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control65(Infragistics.Web.UI.GridControls.EditModeActions @__ctrl) {
            @__ctrl.EnableOnKeyPress = true;
        }
        
        /// <summary>
        /// Assigns the same two client event names again on the same events object. The values do
        /// not change.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control66(Infragistics.Web.UI.GridControls.CellEditingClientEvents @__ctrl) {
            @__ctrl.EnteringEditMode = "onCellEditEnter";
            @__ctrl.ExitedEditMode = "onCellEditExited";
        }
        
        /// <summary>
        /// Sets EnableOnKeyPress again on the same actions object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control67(Infragistics.Web.UI.GridControls.EditModeActions @__ctrl) {
            @__ctrl.EnableOnKeyPress = true;
        }
        
        /// <summary>
        /// Builds the cell editing behavior with editing on. It applies the per-column settings,
        /// the client event names and the key-press action to the behavior's sub-objects, each
        /// through its own builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.CellEditing @__BuildControl__control57() {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.CellEditing();
            @__ctrl.Enabled = true;
            this.@__BuildControl__control58(@__ctrl.ColumnSettings);
            this.@__BuildControl__control64(@__ctrl.CellEditingClientEvents);
            this.@__BuildControl__control66(@__ctrl.CellEditingClientEvents);
            this.@__BuildControl__control65(@__ctrl.EditModeActions);
            this.@__BuildControl__control67(@__ctrl.EditModeActions);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds cell editing as the only child behavior of the editing core.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control56(Infragistics.Web.UI.GridControls.EditingBehaviorCollection @__ctrl) {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control57();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Builds the editing core. The grid needs it as the parent of the CellEditing behavior.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingCore @__BuildControl__control55() {
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingCore();
            this.@__BuildControl__control56(@__ctrl.Behaviors);
            return @__ctrl;
        }
        
        /// <summary>
        /// Selection behavior that allows a single selected row, with a click on a cell selecting
        /// that cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Selection @__BuildControl__control68() {
            Infragistics.Web.UI.GridControls.Selection @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Selection();
            @__ctrl.RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;
            @__ctrl.CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Cell;
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds paging, editing and selection to the grid's behaviors.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control53(Infragistics.Web.UI.GridControls.Behaviors @__ctrl) {
            Infragistics.Web.UI.GridControls.Paging @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control54();
            @__ctrl.Add(@__ctrl1);
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control55();
            @__ctrl.Add(@__ctrl2);
            Infragistics.Web.UI.GridControls.Selection @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control68();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Builds the result grid, 430 by 200 pixels, and assigns the inherited
        /// multiCompResultGridView field. DataKeyFields makes Component Name each row's key, so two
        /// rows with the same component name share a key. EnableDataViewState is false, so the
        /// grid's data is not stored in view state. EnableAjax is false, so grid actions use
        /// postbacks rather than the grid's own callbacks.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.WebDataGrid @__BuildControlmultiCompResultGridView() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            this.multiCompResultGridView = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "multiCompResultGridView";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(430D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.DataKeyFields = "Component Name";
            @__ctrl.StyleSetName = "Default";
            @__ctrl.EnableDataViewState = false;
            @__ctrl.EnableAjax = false;
            @__ctrl.EnableViewState = true;
            // Columns and behaviors are filled after the grid's own properties are set. Each
            // builder receives the grid's existing collection and adds to it.
            this.@__BuildControl__control37(@__ctrl.Columns);
            this.@__BuildControl__control53(@__ctrl.Behaviors);
            // Page changes from the pager reach multiCompResultGridView_PageIndexChanged in the
            // base class. The handler runs on the postback that follows a page click.
            @__ctrl.PageIndexChanged += new Infragistics.Web.UI.GridControls.PageIndexChangedHandler(this.multiCompResultGridView_PageIndexChanged);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        15752, 
                        4704, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the grid inside the same table cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control69() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        20456, 
                        38, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field that the inline script reads by ClientID. The rendered script wraps its
        /// value in a getElementById(...).value expression. It has no initial value here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhdnField_ResultEntryPriv() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdnField_ResultEntryPriv = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hdnField_ResultEntryPriv";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        20494, 
                        64, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the hidden fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control70() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        20558, 
                        38, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field that the inline script reads into resultChangePriv through Boolean.parse.
        /// It therefore has to hold the text true or false when the page renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhdnField_ResultChangePriv() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdnField_ResultChangePriv = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hdnField_ResultChangePriv";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        20596, 
                        65, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before the row-index field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control71() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        20661, 
                        38, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field that the inline script fills with currentRowIndex before clicking
        /// updateCellResult. Its value posts back with the form, so the server can read which row
        /// was edited.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhdnField_updateCellRowIndex() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdnField_updateCellRowIndex = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hdnField_updateCellRowIndex";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        20699, 
                        67, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before the hidden update button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control72() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        20766, 
                        38, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the button that the inline script clicks after a cell value changes. It is hidden
        /// with the CSS visibility style, not with Visible=false. That way it is still rendered,
        /// getElementById finds it, and its click submits the form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlupdateCellResult() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.updateCellResult = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "updateCellResult";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "visibility: hidden;");
            // The scripted click posts back to updateCellResult_Click. At that point the edited
            // row's index is already in hdnField_updateCellRowIndex.
            @__ctrl.Click += new System.EventHandler(this.updateCellResult_Click);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        20804, 
                        153, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the grid cell and the left-hand table, then opens the right-hand column of action
        /// buttons, a centered cell with its own table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control73() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                        </table>\r\n                    </td>\r\n                    <td align=\"center\" valign=\"top\">\r\n                        <table>\r\n                            <tr>\r\n                                <td>\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        20957, 
                        332, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Load Results button, 130 pixels wide and not visible. A control with Visible false is
        /// not rendered at all, and no Click handler is attached here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnLoadResult() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnLoadResult = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnLoadResult";
            @__ctrl.Text = "Load Results";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(130D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Visible = false;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        21289, 
                        98, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the previous button's row and opens the next one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control74() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td>\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        21387, 
                        184, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Clear Results button, 130 pixels wide and not visible. It has no server handler wired in
        /// this class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnClearResults() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnClearResults = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnClearResults";
            @__ctrl.Text = "Clear Results";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(130D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Visible = false;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        21571, 
                        142, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Row separator before the Display SOP button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control75() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td>\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        21713, 
                        184, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Display SOP button, 130 pixels wide, not visible and without a handler here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnDisplaySOP() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnDisplaySOP = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnDisplaySOP";
            @__ctrl.Text = "Display SOP";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(130D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Visible = false;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        21897, 
                        97, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Row separator before the Sample Comments button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control76() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td>\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        21994, 
                        184, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Image button that opens the sample comments dialog through SampleComments_Click. The
        /// trailing "return false;" cancels the form submit an image button would otherwise
        /// perform, so clicking causes no postback. CausesValidation false skips validators if a
        /// postback does happen.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlSampleCommentsButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.SampleCommentsButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SampleCommentsButton";
            @__ctrl.OnClientClick = "SampleComments_Click();return false;";
            @__ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Sample Comments");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        22178, 
                        228, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Row separator before the Analysis Comments button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control77() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td>\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        22406, 
                        184, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the analysis comments dialog. The dialog URL carries CompName and SampNo read from
        /// the page's own query string. The click returns false, so no postback follows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlAnalysisCommentsButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.AnalysisCommentsButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "AnalysisCommentsButton";
            @__ctrl.OnClientClick = "AnalysisComments_Click();return false;";
            @__ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Analysis Comments");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        22590, 
                        234, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Row separator before the Analysis Spec Info button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control78() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td>\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        22824, 
                        184, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the analysis spec dialog with CompName as the acode value. Returning false keeps
        /// the click on the client.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlAnalysisSpecInfoButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.AnalysisSpecInfoButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "AnalysisSpecInfoButton";
            @__ctrl.OnClientClick = "AnalysisSpecInfo_Click();return false;";
            @__ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Analysis Spec Info");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        23008, 
                        235, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Row separator before the Sample Spec Info button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control79() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td>\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        23243, 
                        184, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the sample spec dialog with the fixed acode _SAMPLE_. Unlike the three buttons
        /// above, its script does not end with "return false;". The image button's usual form
        /// submit therefore follows once the call returns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlSampleSpecInfoButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.SampleSpecInfoButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SampleSpecInfoButton";
            @__ctrl.OnClientClick = "SampleSpecInfo_Click();";
            @__ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Sample Spec Info");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        23427, 
                        216, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the previous row and opens a row whose cell is 32 high for the Validate button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control80() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td height=\"32\">\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        23643, 
                        196, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Validate image button. It starts hidden and renders only if Visible is set to true
        /// before rendering. Its image comes from the src attribute rather than ImageUrl, and the
        /// mouseover and mouseout handlers call functions in the head script that switch src
        /// between ValidateHov.gif and ValidateReg.gif. A click posts back to btnValidate_Click
        /// without running validators.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnValidate() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnValidate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnValidate";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseout", "SetValidateImageOff(this)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseover", "SetValidateImageOn(this)");
            @__ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("src", "../images/ValidateReg.gif");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Validate");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            @__ctrl.Visible = false;
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnValidate_Click);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        23839, 
                        354, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Row separator before the Print button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control81() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td>\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        24193, 
                        184, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Print button, 130 pixels wide and not visible, with no handler attached here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnPrint() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnPrint = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnPrint";
            @__ctrl.Text = "Print";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(130D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Visible = false;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        24377, 
                        86, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the Print row, adds a 110-pixel spacer row, and opens a left-aligned row for the
        /// store button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control82() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td height=\"110px\">\r\n                                    &nbsp;\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td align=\"left\">\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        24463, 
                        402, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Store Results image button, 89 by 32 pixels. Its click posts back to
        /// ButtonStoreResults_Click. CausesValidation keeps its default, so any validators on the
        /// page run first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlButtonStoreResults() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.ButtonStoreResults = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ButtonStoreResults";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Store Results");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            // The handler is attached after all properties are set. It fires only on a postback
            // raised by this button.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.ButtonStoreResults_Click);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        24865, 
                        204, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the store button's row and opens the row for Cancel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control83() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td align=\"left\">\r\n                                    ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        25069, 
                        197, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Cancel image button, 89 by 32 pixels. Its client script calls CloseWindow, which sets
        /// window.returnValue only when SaveClick is true and then closes the window. The script
        /// does not return false, so if the window stays open the image button's submit follows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnCancel() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnCancel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnCancel";
            @__ctrl.OnClientClick = "CloseWindow()";
            @__ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Cancel");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        25266, 
                        208, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the Cancel row. It leaves the right-hand inner table open for the next literal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control84() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                </td>\r\n                            </tr>\r\n                            ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        25474, 
                        104, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the right-hand table, its cell, the outer row and the outer table, which ends the
        /// markup opened by control11.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control85() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        </table>\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        ");
            @__ctrl.TemplateControl = this;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        25890, 
                        116, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the body of UpdatePanel1's template into the container the panel passes in. Each
        /// call creates one control and appends it in markup order, so literal HTML fragments and
        /// server controls interleave into the table layout. The fragments open tags that later
        /// fragments close, so moving, dropping or reordering one call breaks the rendered table
        /// structure.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control11();
            // The container's explicit IParserAccessor is obtained once and reused for every
            // addition below.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControlLblAnal();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Label @__ctrl4;
            @__ctrl4 = this.@__BuildControllblAnalysis();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControlLblVal();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Label @__ctrl8;
            @__ctrl8 = this.@__BuildControllblValidated();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.Label @__ctrl10;
            @__ctrl10 = this.@__BuildControlLblLocCode();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.LiteralControl @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.Label @__ctrl12;
            @__ctrl12 = this.@__BuildControllblLocationCode();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.Label @__ctrl14;
            @__ctrl14 = this.@__BuildControlLblUnit();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.LiteralControl @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.Label @__ctrl16;
            @__ctrl16 = this.@__BuildControllblUnits();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.LiteralControl @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.LiteralControl @__ctrl18;
            @__ctrl18 = this.@__BuildControl__control20();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.WebControls.Label @__ctrl19;
            @__ctrl19 = this.@__BuildControlLblStartdate();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.LiteralControl @__ctrl20;
            @__ctrl20 = this.@__BuildControl__control21();
            @__parser.AddParsedSubObject(@__ctrl20);
            System.Web.UI.WebControls.TextBox @__ctrl21;
            @__ctrl21 = this.@__BuildControlTxtStartDate();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.LiteralControl @__ctrl22;
            @__ctrl22 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.WebControls.ImageButton @__ctrl23;
            @__ctrl23 = this.@__BuildControlImageButtonStartDate();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.LiteralControl @__ctrl24;
            @__ctrl24 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl24);
            AjaxControlToolkit.CalendarExtender @__ctrl25;
            @__ctrl25 = this.@__BuildControlcalendarButtonExtender();
            @__parser.AddParsedSubObject(@__ctrl25);
            System.Web.UI.LiteralControl @__ctrl26;
            @__ctrl26 = this.@__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.WebControls.Label @__ctrl27;
            @__ctrl27 = this.@__BuildControlLblStarttime();
            @__parser.AddParsedSubObject(@__ctrl27);
            System.Web.UI.LiteralControl @__ctrl28;
            @__ctrl28 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl28);
            System.Web.UI.WebControls.TextBox @__ctrl29;
            @__ctrl29 = this.@__BuildControlTxtStartTime();
            @__parser.AddParsedSubObject(@__ctrl29);
            System.Web.UI.LiteralControl @__ctrl30;
            @__ctrl30 = this.@__BuildControl__control26();
            @__parser.AddParsedSubObject(@__ctrl30);
            System.Web.UI.WebControls.Label @__ctrl31;
            @__ctrl31 = this.@__BuildControlLblEnddate();
            @__parser.AddParsedSubObject(@__ctrl31);
            System.Web.UI.LiteralControl @__ctrl32;
            @__ctrl32 = this.@__BuildControl__control27();
            @__parser.AddParsedSubObject(@__ctrl32);
            System.Web.UI.WebControls.TextBox @__ctrl33;
            @__ctrl33 = this.@__BuildControlTxtEndDate();
            @__parser.AddParsedSubObject(@__ctrl33);
            System.Web.UI.LiteralControl @__ctrl34;
            @__ctrl34 = this.@__BuildControl__control28();
            @__parser.AddParsedSubObject(@__ctrl34);
            System.Web.UI.WebControls.ImageButton @__ctrl35;
            @__ctrl35 = this.@__BuildControlImageButtonEndDate();
            @__parser.AddParsedSubObject(@__ctrl35);
            System.Web.UI.LiteralControl @__ctrl36;
            @__ctrl36 = this.@__BuildControl__control29();
            @__parser.AddParsedSubObject(@__ctrl36);
            AjaxControlToolkit.CalendarExtender @__ctrl37;
            @__ctrl37 = this.@__BuildControlCalendarExtender1();
            @__parser.AddParsedSubObject(@__ctrl37);
            System.Web.UI.LiteralControl @__ctrl38;
            @__ctrl38 = this.@__BuildControl__control30();
            @__parser.AddParsedSubObject(@__ctrl38);
            System.Web.UI.WebControls.Label @__ctrl39;
            @__ctrl39 = this.@__BuildControlLblEndtime();
            @__parser.AddParsedSubObject(@__ctrl39);
            System.Web.UI.LiteralControl @__ctrl40;
            @__ctrl40 = this.@__BuildControl__control31();
            @__parser.AddParsedSubObject(@__ctrl40);
            System.Web.UI.WebControls.TextBox @__ctrl41;
            @__ctrl41 = this.@__BuildControlTxtEndTime();
            @__parser.AddParsedSubObject(@__ctrl41);
            System.Web.UI.LiteralControl @__ctrl42;
            @__ctrl42 = this.@__BuildControl__control32();
            @__parser.AddParsedSubObject(@__ctrl42);
            System.Web.UI.WebControls.Label @__ctrl43;
            @__ctrl43 = this.@__BuildControlLblDilutionfactor();
            @__parser.AddParsedSubObject(@__ctrl43);
            System.Web.UI.LiteralControl @__ctrl44;
            @__ctrl44 = this.@__BuildControl__control33();
            @__parser.AddParsedSubObject(@__ctrl44);
            System.Web.UI.WebControls.TextBox @__ctrl45;
            @__ctrl45 = this.@__BuildControlTxtDilution();
            @__parser.AddParsedSubObject(@__ctrl45);
            System.Web.UI.LiteralControl @__ctrl46;
            @__ctrl46 = this.@__BuildControl__control34();
            @__parser.AddParsedSubObject(@__ctrl46);
            System.Web.UI.WebControls.Label @__ctrl47;
            @__ctrl47 = this.@__BuildControlLblAnalyst();
            @__parser.AddParsedSubObject(@__ctrl47);
            System.Web.UI.LiteralControl @__ctrl48;
            @__ctrl48 = this.@__BuildControl__control35();
            @__parser.AddParsedSubObject(@__ctrl48);
            System.Web.UI.WebControls.TextBox @__ctrl49;
            @__ctrl49 = this.@__BuildControlTxtAnalyst();
            @__parser.AddParsedSubObject(@__ctrl49);
            System.Web.UI.LiteralControl @__ctrl50;
            @__ctrl50 = this.@__BuildControl__control36();
            @__parser.AddParsedSubObject(@__ctrl50);
            // The grid is placed right after control36, which opened its table cell, and before
            // the hidden fields and update button that its editing script relies on.
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl51;
            @__ctrl51 = this.@__BuildControlmultiCompResultGridView();
            @__parser.AddParsedSubObject(@__ctrl51);
            System.Web.UI.LiteralControl @__ctrl52;
            @__ctrl52 = this.@__BuildControl__control69();
            @__parser.AddParsedSubObject(@__ctrl52);
            System.Web.UI.WebControls.HiddenField @__ctrl53;
            @__ctrl53 = this.@__BuildControlhdnField_ResultEntryPriv();
            @__parser.AddParsedSubObject(@__ctrl53);
            System.Web.UI.LiteralControl @__ctrl54;
            @__ctrl54 = this.@__BuildControl__control70();
            @__parser.AddParsedSubObject(@__ctrl54);
            System.Web.UI.WebControls.HiddenField @__ctrl55;
            @__ctrl55 = this.@__BuildControlhdnField_ResultChangePriv();
            @__parser.AddParsedSubObject(@__ctrl55);
            System.Web.UI.LiteralControl @__ctrl56;
            @__ctrl56 = this.@__BuildControl__control71();
            @__parser.AddParsedSubObject(@__ctrl56);
            System.Web.UI.WebControls.HiddenField @__ctrl57;
            @__ctrl57 = this.@__BuildControlhdnField_updateCellRowIndex();
            @__parser.AddParsedSubObject(@__ctrl57);
            System.Web.UI.LiteralControl @__ctrl58;
            @__ctrl58 = this.@__BuildControl__control72();
            @__parser.AddParsedSubObject(@__ctrl58);
            // The hidden update button sits in the same template as the grid, so a scripted click
            // on it is a postback from inside UpdatePanel1.
            System.Web.UI.WebControls.Button @__ctrl59;
            @__ctrl59 = this.@__BuildControlupdateCellResult();
            @__parser.AddParsedSubObject(@__ctrl59);
            System.Web.UI.LiteralControl @__ctrl60;
            @__ctrl60 = this.@__BuildControl__control73();
            @__parser.AddParsedSubObject(@__ctrl60);
            System.Web.UI.WebControls.Button @__ctrl61;
            @__ctrl61 = this.@__BuildControlbtnLoadResult();
            @__parser.AddParsedSubObject(@__ctrl61);
            System.Web.UI.LiteralControl @__ctrl62;
            @__ctrl62 = this.@__BuildControl__control74();
            @__parser.AddParsedSubObject(@__ctrl62);
            System.Web.UI.WebControls.Button @__ctrl63;
            @__ctrl63 = this.@__BuildControlbtnClearResults();
            @__parser.AddParsedSubObject(@__ctrl63);
            System.Web.UI.LiteralControl @__ctrl64;
            @__ctrl64 = this.@__BuildControl__control75();
            @__parser.AddParsedSubObject(@__ctrl64);
            System.Web.UI.WebControls.Button @__ctrl65;
            @__ctrl65 = this.@__BuildControlbtnDisplaySOP();
            @__parser.AddParsedSubObject(@__ctrl65);
            System.Web.UI.LiteralControl @__ctrl66;
            @__ctrl66 = this.@__BuildControl__control76();
            @__parser.AddParsedSubObject(@__ctrl66);
            System.Web.UI.WebControls.ImageButton @__ctrl67;
            @__ctrl67 = this.@__BuildControlSampleCommentsButton();
            @__parser.AddParsedSubObject(@__ctrl67);
            System.Web.UI.LiteralControl @__ctrl68;
            @__ctrl68 = this.@__BuildControl__control77();
            @__parser.AddParsedSubObject(@__ctrl68);
            System.Web.UI.WebControls.ImageButton @__ctrl69;
            @__ctrl69 = this.@__BuildControlAnalysisCommentsButton();
            @__parser.AddParsedSubObject(@__ctrl69);
            System.Web.UI.LiteralControl @__ctrl70;
            @__ctrl70 = this.@__BuildControl__control78();
            @__parser.AddParsedSubObject(@__ctrl70);
            System.Web.UI.WebControls.ImageButton @__ctrl71;
            @__ctrl71 = this.@__BuildControlAnalysisSpecInfoButton();
            @__parser.AddParsedSubObject(@__ctrl71);
            System.Web.UI.LiteralControl @__ctrl72;
            @__ctrl72 = this.@__BuildControl__control79();
            @__parser.AddParsedSubObject(@__ctrl72);
            System.Web.UI.WebControls.ImageButton @__ctrl73;
            @__ctrl73 = this.@__BuildControlSampleSpecInfoButton();
            @__parser.AddParsedSubObject(@__ctrl73);
            System.Web.UI.LiteralControl @__ctrl74;
            @__ctrl74 = this.@__BuildControl__control80();
            @__parser.AddParsedSubObject(@__ctrl74);
            System.Web.UI.WebControls.ImageButton @__ctrl75;
            @__ctrl75 = this.@__BuildControlbtnValidate();
            @__parser.AddParsedSubObject(@__ctrl75);
            System.Web.UI.LiteralControl @__ctrl76;
            @__ctrl76 = this.@__BuildControl__control81();
            @__parser.AddParsedSubObject(@__ctrl76);
            System.Web.UI.WebControls.Button @__ctrl77;
            @__ctrl77 = this.@__BuildControlbtnPrint();
            @__parser.AddParsedSubObject(@__ctrl77);
            System.Web.UI.LiteralControl @__ctrl78;
            @__ctrl78 = this.@__BuildControl__control82();
            @__parser.AddParsedSubObject(@__ctrl78);
            System.Web.UI.WebControls.ImageButton @__ctrl79;
            @__ctrl79 = this.@__BuildControlButtonStoreResults();
            @__parser.AddParsedSubObject(@__ctrl79);
            System.Web.UI.LiteralControl @__ctrl80;
            @__ctrl80 = this.@__BuildControl__control83();
            @__parser.AddParsedSubObject(@__ctrl80);
            System.Web.UI.WebControls.ImageButton @__ctrl81;
            @__ctrl81 = this.@__BuildControlbtnCancel();
            @__parser.AddParsedSubObject(@__ctrl81);
            System.Web.UI.LiteralControl @__ctrl82;
            @__ctrl82 = this.@__BuildControl__control84();
            @__parser.AddParsedSubObject(@__ctrl82);
            // The two closing literals come last, so the panel's markup ends exactly where the
            // outer table closes.
            System.Web.UI.LiteralControl @__ctrl83;
            @__ctrl83 = this.@__BuildControl__control85();
            @__parser.AddParsedSubObject(@__ctrl83);
        }
        
        /// <summary>
        /// Builds UpdatePanel1 and assigns its field. The panel content is not built here:
        /// ContentTemplate wraps __BuildControl__control10 in a CompiledTemplateBuilder, which runs
        /// only when the panel instantiates its template. Until then, fields set by the template's
        /// builders, such as the labels, the grid and the buttons, remain null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            // A delegate is stored rather than calling the builder, so each instantiation of the
            // template creates a fresh set of controls inside the panel's container.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control10));
            @__ctrl.ID = "UpdatePanel1";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7479, 
                        18569, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the UpdatePanel, before the form closes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control86() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        26048, 
                        6, 
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server-side form and assigns form1. Its children are whitespace, the
        /// ScriptManager, whitespace, UpdatePanel1 and closing whitespace, in that order. The
        /// ScriptManager comes before the panel that depends on it. __BuildControlTree adds this
        /// form second, making it Controls[1] of the page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control8();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.ScriptManager @__ctrl2;
            @__ctrl2 = this.@__BuildControlScriptManager1();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.UpdatePanel @__ctrl4;
            @__ctrl4 = this.@__BuildControlUpdatePanel1();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control86();
            @__parser.AddParsedSubObject(@__ctrl5);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7281, 
                        18780, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the page-level options, runs culture setup, then adds the head and the form to the
        /// page and installs the page's render delegate. Everything the page shows comes from these
        /// two children plus the markup written by __Render__control1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.resultsentry_multicomponent_aspx @__ctrl) {
            // View state is signed with a message authentication code, so view state altered in
            // the browser fails validation when it is posted back.
            @__ctrl.EnableViewStateMac = true;
            // Event validation is off. Postback arguments and posted values for list-type controls
            // are therefore not compared with what the page rendered.
            @__ctrl.EnableEventValidation = false;
            // View state is never encrypted. It is sent to the browser readable, though still
            // signed by the setting above.
            @__ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            // InitializeCulture runs before any control is created, so the builders and later
            // lifecycle stages see the culture it sets.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The head is added first and becomes Controls[0]. Adding any other control before it
            // would shift both indices used in __Render__control1.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // With a render delegate set, the page calls __Render__control1 instead of rendering
            // its children directly. That method decides when head and form are written.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole document around the page's two children. It writes the document type
        /// and opening html tag, renders the head, and copies two chunks of the string resource.
        /// Between and after those chunks it writes the ClientIDs of three hidden fields and the
        /// update button into inline script, then renders the form and closes the document. Each
        /// chunk is bracketed by one Begin/End tracing pair.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        403, 
                        170, 
                        true});
            @__w.Write("\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[0] is the HtmlHead because __BuildControlTree adds it first. It is rendered
            // with the same writer, so the head's output lands directly after the opening html
            // tag.
            parameterContainer.@Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        5035, 
                        618, 
                        true});
            // Copies 618 bytes from offset 0 of the string resource set up in FrameworkInitialize.
            // The final true marks the chunk as ASCII only. The next resource chunk starts at
            // offset 618, exactly where this one ends.
            WriteUTF8ResourceString(@__w, 0, 618, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        5653, 
                        39, 
                        false});
            // ClientID is read at render time, once all naming containers are in place, so the
            // script gets the id the hidden field actually renders with. The text after it closes
            // the surrounding expression with "').value);".
            @__w.Write(this.hdnField_ResultEntryPriv.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        5692, 
                        86, 
                        true});
            // The next statement declares resultChangePriv from the second hidden field through
            // Boolean.parse. Boolean.parse comes from the client library the ScriptManager loads,
            // so the field must hold true or false text.
            @__w.Write("').value);\r\n            var resultChangePriv = Boolean.parse(document.getElementById('");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        5778, 
                        40, 
                        false});
            // Writes the ClientID of the result-change hidden field inside the getElementById call
            // opened just before.
            @__w.Write(this.hdnField_ResultChangePriv.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        5818, 
                        1148, 
                        true});
            // Second resource chunk, 1148 bytes from offset 618. It covers bytes 618 through 1765
            // (618 + 1148 = 1766 is the next free offset) and continues the inline script.
            WriteUTF8ResourceString(@__w, 618, 1148, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        6966, 
                        42, 
                        false});
            // Writes the row-index field's ClientID. The following text assigns currentRowIndex to
            // that field's value.
            @__w.Write(this.hdnField_updateCellRowIndex.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7008, 
                        168, 
                        true});
            // The written script compares cellOriginalValue with c. Only when they differ does it
            // store c as the new original and click the update button. An edit that leaves the
            // value unchanged therefore causes no postback.
            @__w.Write("').value = currentRowIndex;\r\n\r\n            if (cellOriginalValue != c)\r\n            {\r\n                cellOriginalValue = c;\r\n                document.getElementById('");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7176, 
                        31, 
                        false});
            // Writes the hidden button's ClientID into the script. The button is rendered because
            // it is hidden with CSS, so getElementById finds it and .click() submits the form,
            // with the row index already stored in the hidden field.
            @__w.Write(this.updateCellResult.ClientID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7207, 
                        60, 
                        true});
            // Closes the if block, the script function and the script element.
            @__w.Write("').click();\r\n            }\r\n\r\n        }\r\n    </script>\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        7275, 
                        6, 
                        true});
            @__w.Write("\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[1] is form1, rendered after the inline script, so the hidden fields the
            // script refers to are written to the document after the script itself.
            parameterContainer.@Controls[1].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/LWWebTop/ResultsEntry/MultiComponent.aspx", 
                        26061, 
                        20, 
                        true});
            // Closes the document after the form.
            @__w.Write("\r\n</body>\r\n</html>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Runs when the framework sets up the page instance. The base class goes first. The string
        /// resource pointer is set before the control tree is built, so the WriteUTF8ResourceString
        /// calls made later during rendering can read from it. The file dependencies gathered by
        /// the first constructor are then attached to this instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The shared resource read in the constructor is handed to this instance rather than
            // read again for each request.
            this.SetStringResourcePointer(ASP.resultsentry_multicomponent_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.resultsentry_multicomponent_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed number for this page type instead of computing one. The framework uses
        /// it to tell the page type apart, including when handling posted view state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1418711915;
        }
        
        /// <summary>
        /// IHttpHandler entry point. It hands the context straight to the base page, which runs the
        /// page lifecycle, including FrameworkInitialize, the event handlers wired above and
        /// rendering.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
