#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///samplelogin_multianalysis_aspx class.
    ///</summary>
    ///<remarks>
    ///Auto-generated class.
    ///</remarks>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class samplelogin_multianalysis_aspx : global::SampleLogin_MultiAnalysis, System.Web.IHttpHandler {
        
        #region Fields
        /// <summary>
        /// Stays false until the first constructed instance has read the string resource and
        /// wrapped the file dependencies. After that, every constructor skips those steps and
        /// reuses the shared statics. Nothing in this class sets it back to false, so both values
        /// are computed once for the life of the loaded type.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// These three fields are each filled once, when the type is first used, by looking up a
        /// named static method on the Page Inspector trace helper type. Each holds either that
        /// method or null. The three private wrappers below test for null on every call, so the
        /// page runs the same way whether or not the tracing assembly can be loaded.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        /// <summary>
        /// Holds the block of static page text read by the first constructor. FrameworkInitialize
        /// hands it to each new instance through SetStringResourcePointer. The two render methods
        /// copy slices of it to the output by offset and length, so every slice used there must
        /// stay inside this block; together those slices cover bytes 0 to 11464.
        /// </summary>
        private static object __stringResource;
        /// <summary>
        /// Holds the wrapped list of the markup file and its code-behind file. It is built once in
        /// the constructor and attached to every instance in FrameworkInitialize, so that a change
        /// to either file marks the cached page type as out of date.
        /// </summary>
        private static object __fileDependencies;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        ///samplelogin_multianalysis_aspx constructor.
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public samplelogin_multianalysis_aspx() {
            // Set on every instance, not only the first, because it is per-object state. It ties
            // this handler to the markup path from which its string resource and file dependencies
            // were built.
            this.AppRelativeVirtualPath = "~/SampleLogin/MultiAnalysis.aspx";
            // Only the first constructor does the shared setup inside this branch. Later ones see
            // the flag true and go straight to the timeout line. The flag is written last, after
            // both statics are filled, so within one thread a true flag means both values are in
            // place.
            if ((global::ASP.samplelogin_multianalysis_aspx.__initialized == false)) {
                // ReadStringResource returns the page's embedded block of static text. It is kept
                // as an opaque object and used only through SetStringResourcePointer and the
                // WriteUTF8ResourceString calls in the render methods.
                global::ASP.samplelogin_multianalysis_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                // Exactly two entries are listed: the markup file and the code-behind file. Both
                // are application-relative paths beginning with ~/, which is the form
                // GetWrappedFileDependencies takes.
                dependencies = new string[2];
                dependencies[0] = "~/SampleLogin/MultiAnalysis.aspx";
                dependencies[1] = "~/SampleLogin/MultiAnalysis.aspx.cs";
                // Converts the path array once into the wrapped form that
                // AddWrappedFileDependencies takes in FrameworkInitialize. Later instances pass
                // the cached result instead of converting the paths again on every request.
                global::ASP.samplelogin_multianalysis_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after both statics above are assigned, so no later constructor skips
                // the setup while a value is still missing.
                global::ASP.samplelogin_multianalysis_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 lets a request run about 347 days
            // (30000000 / 86400 ≈ 347.2) before the runtime may end it. It is set on every
            // instance, outside the first-time branch, because Server belongs to the request being
            // served and not to the shared statics.
            this.Server.ScriptTimeout = 30000000;
        }
        #endregion

        #region Methods
        #region Tracing support

        // The following methods make the associated information available to the
        // PageInspector tool. This will only happen if tracing is enabled for the
        // application. See http://go.microsoft.com/fwlink/?LinkID=394947 for more information.
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            // Creates the literal that holds the page title text. __BuildControl__control2 is its
            // only caller and attaches it to the title element.
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 6 "..\..\SampleLogin\MultiAnalysis.aspx"

            // The 19 characters of this text are the same 19 that are passed as the span length in
            // the trace call below.
            @__ctrl.Text = "Add/Remove Analysis";
            
            #line default
            
            #line hidden
            
            #line 755 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // Passes the control, its virtual path, where its markup starts, how long that markup
            // is, and a flag to the tracing helper. Nothing happens when the helper was not found.
            // The length matches the text: "Add/Remove Analysis" has 19 characters and 19 is
            // passed. Throughout this file the flag is true for plain literal text and false for
            // server controls.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        755,
                        19,
                        true});
            // The caller adds the returned literal to the title. This method never attaches it
            // itself.
            return @__ctrl;
        }
        
        /// <summary>
        /// Resolves one static helper method by name on the Page Inspector trace helper type. It
        /// returns null when that type cannot be loaded. GetMethod also returns null when no public
        /// method of that name exists, so every caller must treat null as "tracing is off".
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // The two false arguments tell Type.GetType not to throw when the assembly or type is
            // missing and to match the name case-sensitively. The name is fully qualified with an
            // assembly identity, so a tracing assembly with a different identity is simply not
            // found and null comes back.
            System.Type traceHelpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // Only a loaded type is searched. Without it the method falls through to return null.
            if ((traceHelpers != null)) {
                return traceHelpers.GetMethod(helperName);
            }
            // A null result is stored in the static field. Every later call to the matching
            // wrapper then skips the Invoke.
            return null;
        }
        
        /// <summary>
        /// Forwards the argument array as the parameter list of a static call, which is why the
        /// target passed to Invoke is null. The array must match the helper's parameter count and
        /// types, or MethodInfo.Invoke throws. Any exception thrown inside the helper comes out
        /// wrapped in a TargetInvocationException.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Marks the start of a traced span of rendered output. In both render methods, each call
        /// is followed by exactly one write and then __PageInspector_EndRenderTracing, so the
        /// helper sees begin and end in strict alternation.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the latest begin call. It passes only the writer, because the
        /// position and length were already given when the span was opened.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        #endregion

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            // Builds the page's title element. The HtmlTitle gets its text from the literal added
            // below, not from a property set here.
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            
            #line 6 "..\..\SampleLogin\MultiAnalysis.aspx"

            // HtmlTitle keeps a literal child as its title text instead of as a child control, so
            // the page title renders as "Add/Remove Analysis".
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser =  ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            
            #line hidden
            
            #line 748 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // The title's span starts at 748 and runs 34 characters, to 782. The literal traced at
            // 755 with length 19 ends at 774, which is inside that span; the title tags take the
            // other 15 characters.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        748,
                        34,
                        false});
            // Returned to __BuildControlHead1, which adds it to the head before the three
            // stylesheet links.
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control4() {
            // Builds the first of three stylesheet links in the head. The rel and type attributes
            // are set through the attribute accessor because HtmlLink has only a typed Href
            // property.
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            
            #line 37 "..\..\SampleLogin\MultiAnalysis.aspx"
            // This href has no ~ and is relative to the page's own folder, so ../Css points one
            // level above the page's folder. The same holds for the other two links.
            @__ctrl.Href = "../Css/LWCss.css";
            
            #line default
            
            #line hidden
            
            #line 38 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            
            #line hidden
            
            #line 39 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            
            #line default
            
            #line hidden
            
            #line 794 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // Traced at 794 for 65 characters, ending at 859. The next link starts at 865 and the
            // third at 942, and all three lie inside the head's span of 709 to 1021.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        794,
                        65,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            // Builds the second stylesheet link. It has the same rel and type attributes as the
            // first.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            
            #line 40 "..\..\SampleLogin\MultiAnalysis.aspx"
            // __BuildControlHead1 adds this sheet after the one from __BuildControl__control4.
            // Where both sheets give a rule of equal specificity for the same element, the browser
            // applies the rule from this later sheet.
            @__ctrl.Href = "../Css/GalleVan.css";
            
            #line default
            
            #line hidden
            
            #line 41 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            
            #line hidden
            
            #line 42 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            
            #line default
            
            #line hidden
            
            #line 865 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 865 plus 71 gives 936. That leaves six characters of whitespace before the third
            // link starts at 942.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        865,
                        71,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            // Builds the third and last stylesheet link in the head.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            
            #line 43 "..\..\SampleLogin\MultiAnalysis.aspx"
            // __BuildControlHead1 adds this sheet last, so its rules override equally specific
            // rules from the two earlier sheets.
            @__ctrl.Href = "../Css/AjaxStyles.css";
            
            #line default
            
            #line hidden
            
            #line 44 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            
            #line hidden
            
            #line 45 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            
            #line default
            
            #line hidden
            
            #line 942 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 942 plus 70 ends this link at 1012. The head closes nine characters later, at 1021.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        942,
                        70,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // Builds the head element; the "head" argument is the tag name that gets rendered. The
            // control is stored in the inherited Head1 field before any child is added, so the
            // field is already set while the children are being built.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            
            #line 4 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "Head1";
            
            #line default
            
            #line hidden
            
            #line 5 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Children are added in the order they appear in the markup: the title, then three
            // stylesheet links. That order is also the output order, and so it sets which
            // stylesheet wins a tie.
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control2();
            // One parser accessor serves all four children. Each AddParsedSubObject call appends
            // to the end of the head's control collection.
            System.Web.UI.IParserAccessor __parser =  ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);

            System.Web.UI.HtmlControls.HtmlLink __ctrl2 = this.__BuildControl__control4();
            __parser.AddParsedSubObject(__ctrl2);

            System.Web.UI.HtmlControls.HtmlLink __ctrl3 = this.__BuildControl__control5();
            __parser.AddParsedSubObject(__ctrl3);

            System.Web.UI.HtmlControls.HtmlLink __ctrl4 = this.__BuildControl__control6();
            __parser.AddParsedSubObject(__ctrl4);
            
            #line default
            
            #line hidden
            
            #line 709 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // The head spans 709 to 1021 (709 + 312). The render method's first traced write
            // covers 539 to 709, and its next one starts at 1021, so the page's static text flows
            // straight around the head.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        709,
                        312,
                        false});
            // Returned to __BuildControlTree, which adds it as the page's first child. That
            // position is the Controls[0] the render method relies on.
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            // Creates the whitespace between the form's opening tag and the script manager.
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 48 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Traced at 12228, which is 32 characters after the form's own start at 12196. Those
            // 32 characters are the form's opening tag, which precedes its first child.
            @__ctrl.Text = "\r\n    ";
            
            #line default
            
            #line hidden
            
            #line 12228 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        12228,
                        6,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.ScriptManager __BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            // Builds the form's ScriptManager. __BuildControlform1 adds it before UpdatePanel1, so
            // the manager is already part of the page when the panels and the auto-complete
            // extender look for it.
            @__ctrl = new System.Web.UI.ScriptManager();
            // Stored in the inherited ScriptManager1 field so that the code-behind can reach it
            // directly.
            this.ScriptManager1 = @__ctrl;
            
            #line 49 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "ScriptManager1";
            
            #line default
            
            #line hidden
            
            #line 50 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Lets browser script call static page methods. The auto-complete extender below names
            // a ServiceMethod but no ServicePath, so its requests go to a page method, and they
            // work only while this is true.
            @__ctrl.EnablePageMethods = true;
            
            #line default
            
            #line hidden
            
            #line 51 "..\..\SampleLogin\MultiAnalysis.aspx"
            // With partial rendering on, postbacks raised inside the UpdatePanels are sent
            // asynchronously and only the panels' contents are replaced. If it were turned off,
            // the same buttons and checkboxes would cause full-page postbacks.
            @__ctrl.EnablePartialRendering = true;
            
            #line default
            
            #line hidden
            
            #line 52 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Measured in seconds: the browser gives up on an asynchronous postback after 3600
            // seconds, one hour. The request timeout set in the constructor is far longer, so on a
            // very long request the client side times out first.
            @__ctrl.AsyncPostBackTimeout = 3600;
            
            #line default
            
            #line hidden
            
            #line 53 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Script references are emitted before the form's visible markup instead of after it.
            // The page's scripts are therefore loaded before the controls that use them appear.
            @__ctrl.LoadScriptsBeforeUI = true;
            
            #line default
            
            #line hidden
            
            #line 12234 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 12234 is 12228 plus the 6 characters of the preceding literal. The manager's markup
            // runs 199 characters, to 12433, where the next literal begins.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        12234,
                        199,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            // Creates the literal that writes a script tag for PopupPage.js between the script
            // manager and UpdatePanel1.
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 54 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Because this is plain literal text, the server does not resolve the ../Scripts path;
            // the browser resolves it relative to the page's folder.
            @__ctrl.Text = "\r\n    <script src=\"../Scripts/JQuery/PopupPage.js\" type=\"text/javascript\"></script>\r\n    " +
                "";
            
            #line default
            
            #line hidden
            
            #line 12433 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 89 is the exact length of the text above: 6 characters of line break and indent, 77
            // for the script element, and 6 more after it. 12433 + 89 = 12522, where UpdatePanel1
            // begins.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        12433,
                        89,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            // First child of UpdatePanel1's content template: the whitespace before the progress
            // indicator.
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 57 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Controls that a template build method adds directly to its container set
            // TemplateControl to this page. Children nested one level deeper, such as the literal
            // inside Label2 or the contents of AnlDetailsGridViewDiv, leave it unset and get it
            // through their parent.
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 57 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n            ";
            
            #line default
            
            #line hidden
            
            #line 12599 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // UpdatePanel1's span starts at 12522, so the first 77 characters, up to 12599, are
            // the panel and template opening markup. This 14-character literal ends at 12613,
            // where ModalUpdateProgress1 begins.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        12599,
                        14,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control11(System.Web.UI.Control __ctrl) {
            // The template build method for the progress indicator. Instead of adding child
            // controls, it gives the template container a render delegate, so that container's
            // whole output comes from __Render__control11.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control11));
        }
        
        /// <summary>
        /// Writes the progress template's markup: a static slice of the string resource, then the
        /// localized wait message, then a second static slice. The parameterContainer argument is
        /// not read, because this template has no child controls to render.
        /// </summary>
        private void __Render__control11(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 57 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The begin and end tracing calls bracket each write, and the spans are contiguous:
            // 12771 + 479 = 13250 and 13250 + 73 = 13323, which are the starts of the next two
            // spans.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        12771,
                        479,
                        true});
            // Copies resource bytes 0 to 479 to the writer. This is the first slice of the shared
            // block that any render method uses.
            this.WriteUTF8ResourceString(@__w, 0, 479, true);
            
            #line default
            
            #line hidden
            
            #line 57 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 57 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        13250,
                        73,
                        false});
            // Passes a numeric id and the English wording to UICommonFunctions.GetI18NString and
            // writes the returned string directly to the output, between the two static slices.
            __w.Write(global::UICommonFunctions.GetI18NString(12472, "Processing Please Wait..."));
            
            #line default
            
            #line hidden
            
            #line 57 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 57 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        13323,
                        401,
                        true});
            // Offset 479 is where the previous slice ended (0 + 479). This 401-byte slice ends at
            // 880, and __Render__control1 starts its first slice there, so the two render methods
            // read the resource front to back without gaps.
            this.WriteUTF8ResourceString(@__w, 479, 401, true);
            
            #line default
            
            #line hidden
            
            #line 57 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxProgressControl.ModalUpdateProgress __BuildControlModalUpdateProgress1() {
            AjaxProgressControl.ModalUpdateProgress @__ctrl;
            // Builds the modal progress indicator inside UpdatePanel1 and keeps it in the
            // inherited ModalUpdateProgress1 field.
            @__ctrl = new AjaxProgressControl.ModalUpdateProgress();
            this.ModalUpdateProgress1 = @__ctrl;
            
            #line 56 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 56 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The progress template is wrapped in a CompiledTemplateBuilder.
            // __BuildControl__control11 therefore runs only when the control instantiates its
            // template, not during this method.
            @__ctrl.ProgressTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control11));
            
            #line default
            
            #line hidden
            
            #line 56 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "ModalUpdateProgress1";
            
            #line default
            
            #line hidden
            
            #line 56 "..\..\SampleLogin\MultiAnalysis.aspx"
            // DisplayAfter is in milliseconds. A value of 0 shows the indicator as soon as an
            // asynchronous postback starts, with no delay.
            @__ctrl.DisplayAfter = 0;
            
            #line default
            
            #line hidden
            
            #line 56 "..\..\SampleLogin\MultiAnalysis.aspx"
            // With DynamicLayout true, the hidden indicator takes no space in the layout, so no
            // blank area is left where it would appear.
            @__ctrl.DynamicLayout = true;
            
            #line default
            
            #line hidden
            
            #line 12613 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 12613 + 1171 = 13784, exactly where the next literal begins. The template's rendered
            // spans, 12771 to 13724, lie inside this range.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        12613,
                        1171,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            // Opens the nested layout tables for the code entry row and the available-tests
            // column.
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 66 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 66 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The table, row and cell tags opened here are closed by later literals such as
            // __BuildControl__control16, control48 and control101. Changing the markup in one of
            // these literals means checking its partners.
            @__ctrl.Text = "\r\n            <table style=\"height: 100%; width: 100%\" border=\"0\" cellspacing=\"0\" cellp" +
                "adding=\"0\">\r\n                <tr>\r\n                    <td align=\"center\" valig" +
                "n=\"top\">\r\n                        <table width=\"100%\" border=\"0\" cellspacing=\"0\" c" +
                "ellpadding=\"0\" align=\"center\">\r\n                            <tr>\r\n                    " +
                "            <td align=\"right\" valign=\"top\">\r\n                                    <tab" +
                "le border=\"0\">\r\n                                        <tr>\r\n                           " +
                "                 <td align=\"left\">\r\n                                                <t" +
                "able>\r\n                                                    <tr>\r\n                       " +
                "                                 <td align=\"left\">\r\n                                " +
                "                                ";
            
            #line default
            
            #line hidden
            
            #line 13784 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 13784 + 794 = 14578, where AvailTestsLabel's markup starts.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        13784,
                        794,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlAvailTestsLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // Builds the "Tests Available" caption and stores it in AvailTestsLabel for the
            // code-behind.
            this.AvailTestsLabel = @__ctrl;
            
            #line 70 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 70 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The stylesheet skin is applied before any property is set. The CssClass and Text
            // assigned below therefore override whatever a theme's skin gives labels.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 70 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "AvailTestsLabel";
            
            #line default
            
            #line hidden
            
            #line 70 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.CssClass = "DefaultFont";
            
            #line default
            
            #line hidden
            
            #line 70 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "Tests Available";
            
            #line default
            
            #line hidden
            
            #line 14578 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 14578 + 105 = 14683, the start of the next literal.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        14578,
                        105,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the caption cell and opens the middle-aligned cell that holds the code text
            // box.
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 70 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 70 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                        </td>\r\n      " +
                "                                                  <td align=\"left\" valign=\"middle\">" +
                "\r\n                                                            ";
            
            #line default
            
            #line hidden
            
            #line 14683 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 14683 + 216 = 14899, where TxtACode begins.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        14683,
                        216,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlTxtACode() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            // Builds the text box in which an analysis code is typed. It is stored in TxtACode so
            // the code-behind can read what was entered.
            this.TxtACode = @__ctrl;
            
            #line 72 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 72 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Applying the skin first lets the width, class and read-only settings below take
            // precedence over a theme.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 72 "..\..\SampleLogin\MultiAnalysis.aspx"
            // This ID must match the TargetControlID set on ACodeAutoCompleteEx. Renaming one
            // without the other detaches the suggestion list from the box.
            @__ctrl.ID = "TxtACode";
            
            #line default
            
            #line hidden
            
            #line 72 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.CssClass = "TextBoxes02";
            
            #line default
            
            #line hidden
            
            #line 72 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Starts empty on the first render. On a postback, the value posted from the browser
            // replaces this text before handlers run.
            @__ctrl.Text = "";
            
            #line default
            
            #line hidden
            
            #line 72 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Unit.Parse uses the invariant culture, so "240px" parses the same way whatever
            // culture InitializeCulture sets for the request.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("240px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 72 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ReadOnly = false;
            
            #line default
            
            #line hidden
            
            #line 73 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            
            #line default
            
            #line hidden
            
            #line 72 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The tooltip renders as the input's title attribute. The autocomplete="off" attribute
            // set just above keeps the browser's own saved-entry list from opening on top of the
            // extender's suggestion list.
            @__ctrl.ToolTip = "Type Analysis code here";
            
            #line default
            
            #line hidden
            
            #line 14899 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 14899 + 234 = 15133, where the next whitespace literal starts.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        14899,
                        234,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 77 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 77 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                            ";
            
            #line default
            
            #line hidden
            
            #line 15133 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 15133 + 62 = 15195, where btnAcode begins.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        15133,
                        62,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnAcode() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // Builds btnAcode, a button with no visible text whose Click runs btnAcode_Click in
            // the code-behind.
            this.btnAcode = @__ctrl;
            
            #line 78 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 78 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The skin is applied before the ID, style and handler, as with the other web controls
            // in this page.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 80 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "btnAcode";
            
            #line default
            
            #line hidden
            
            #line 80 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "display: none;\r\n                                                                width: 0px");
            
            #line default
            
            #line hidden
            
            #line 79 "..\..\SampleLogin\MultiAnalysis.aspx"
             // The style set just above hides the button with display none and zero width, so a
             // user cannot click it. Its Click event is raised only by a postback that names this
             // button, such as a script-driven click on its element.
             @__ctrl.Click += new System.EventHandler(this.btnAcode_Click);
            
            #line default
            
            #line hidden
            
            #line 15195 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 15195 + 167 = 15362; the next literal starts at 15362 and runs 62 characters, to
            // 15424.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        15195,
                        167,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 83 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 83 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                            ";
            
            #line default
            
            #line hidden
            
            #line 15362 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        15362,
                        62,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.AutoCompleteExtender __BuildControlACodeAutoCompleteEx() {
            AjaxControlToolkit.AutoCompleteExtender @__ctrl;
            // Builds the auto-complete extender attached to TxtACode and keeps it in
            // ACodeAutoCompleteEx. Nearly every property below is sent to the client-side
            // behavior, so changes here take effect in the browser rather than on the server.
            @__ctrl = new AjaxControlToolkit.AutoCompleteExtender();
            this.ACodeAutoCompleteEx = @__ctrl;
            
            #line 84 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 84 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Theme skins can also supply extender properties. Applying the skin first lets the
            // explicit settings that follow win.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 85 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The animation script below finds the behavior with $find('ACodeAutoCompleteEx').
            // This ID therefore appears again as a plain string inside Animations, and both have
            // to change together.
            @__ctrl.ID = "ACodeAutoCompleteEx";
            
            #line default
            
            #line hidden
            
            #line 85 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Names the page method that returns suggestions. No ServicePath is set, so the call
            // goes to a static method of this name on the page, which ScriptManager1's
            // EnablePageMethods makes callable.
            @__ctrl.ServiceMethod = "GetACodeList";
            
            #line default
            
            #line hidden
            
            #line 85 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Refers to the text box by its server ID, which must stay equal to the ID given in
            // __BuildControlTxtACode.
            @__ctrl.TargetControlID = "TxtACode";
            
            #line default
            
            #line hidden
            
            #line 85 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Suggestions are requested from the first typed character onward; an empty box sends
            // no request.
            @__ctrl.MinimumPrefixLength = 1;
            
            #line default
            
            #line hidden
            
            #line 93 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The list waits 250 milliseconds after typing before asking the server. A quick burst
            // of keystrokes therefore produces one request instead of one per key.
            @__ctrl.CompletionInterval = 250;
            
            #line default
            
            #line hidden
            
            #line 85 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Client-side caching reuses earlier results for the same prefix. If the user types
            // "A", then "AB", then deletes back to "A", GetACodeList is not called a second time
            // for "A".
            @__ctrl.EnableCaching = true;
            
            #line default
            
            #line hidden
            
            #line 87 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Up to 15 suggestions are asked for per call. The page method receives this number as
            // its count argument alongside the typed prefix.
            @__ctrl.CompletionSetCount = 15;
            
            #line default
            
            #line hidden
            
            #line 89 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The three class names for the list, its items and the highlighted item must be
            // defined in one of the stylesheets linked from the head, or the list renders without
            // those styles.
            @__ctrl.CompletionListCssClass = "autocomplete_completionListElement";
            
            #line default
            
            #line hidden
            
            #line 89 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.CompletionListItemCssClass = "autocomplete_listItem";
            
            #line default
            
            #line hidden
            
            #line 89 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.CompletionListHighlightedItemCssClass = "autocomplete_highlightedListItem";
            
            #line default
            
            #line hidden
            
            #line 92 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Each of the four characters (semicolon, comma, space and colon) separates codes, so
            // the box can hold several codes. If "A12, B" is typed, only "B" is sent as the
            // prefix, and a chosen suggestion replaces just that part.
            @__ctrl.DelimiterCharacters = ";, :";
            
            #line default
            
            #line hidden
            
            #line 85 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The first suggestion is highlighted as soon as the list opens, so pressing Enter
            // picks it without using the arrow keys.
            @__ctrl.FirstRowSelected = true;
            
            #line default
            
            #line hidden
            
            #line 129 "..\..\SampleLogin\MultiAnalysis.aspx"
            // With UseContextKey on, the extender sends its ContextKey with each request, so the
            // page method has to accept a contextKey parameter. No key value is assigned in this
            // method.
            @__ctrl.UseContextKey = true;
            
            #line default
            
            #line hidden
            
            #line 134 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Works with the delimiters: each list item shows only the word being completed, not
            // the rest of the text already in the box.
            @__ctrl.ShowOnlyCurrentWordInCompletionListItem = true;
            
            #line default
            
            #line hidden
            
            #line 85 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Names a browser function that runs after the list has been filled with results. It
            // must exist in the page's script under exactly this name.
            @__ctrl.OnClientPopulated = "ACodeClientPopulated";
            
            #line default
            
            #line hidden
            
            #line 87 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Names the browser function that runs when the user picks a suggestion. Like the
            // populated handler, it is looked up by this exact name.
            @__ctrl.OnClientItemSelected = "ACodeItemSelected";
            
            #line default
            
            #line hidden
            
            #line 136 "..\..\SampleLogin\MultiAnalysis.aspx"
            // On show, the list becomes transparent and visible, and its natural height is
            // measured once and stored on the behavior as _height, minus 2 pixels (a 152-pixel
            // list gives 150). Its height is then set to 0, and over 0.4 seconds it fades in while
            // growing to _height. Hide reverses this. Since _height is measured only while unset,
            // later lists with more or fewer rows reuse the first measurement.
            @__ctrl.Animations = "\r\n                                                                <OnShow>\r\n   " +
                "                                                                 <Sequence>\r\n        " +
                "                                                                \r\n                   " +
                "                                                                 <OpacityAction Opa" +
                "city=\"0\" />\r\n                                                                        <" +
                "HideAction Visible=\"true\" />\r\n                                                        " +
                "                \r\n                                                                   " +
                "                     \r\n                                                              " +
                "                          <ScriptAction Script=\"\r\n                                   " +
                "                                                             // Cache the size and set" +
                "up the initial size\r\n                                                                " +
                "            var behavior = $find(\'ACodeAutoCompleteEx\');\r\n                           " +
                "                                                 if (!behavior._height) {\r\n           " +
                "                                                         var target = behavior.get_compl" +
                "etionList();\r\n                                                                         " +
                "   behavior._height = target.offsetHeight - 2;\r\n                                      " +
                "                                  target.style.height = \'0px\';\r\n                       " +
                "                                         }\" />\r\n                                       " +
                "                     \r\n                                                              " +
                "              \r\n                                                                    " +
                "    <Parallel Duration=\".4\">\r\n                                                       " +
                "                     <FadeIn />\r\n                                                     " +
                "                       <Length PropertyKey=\"height\" StartValue=\"0\" EndValueScript=\"$fin" +
                "d(\'ACodeAutoCompleteEx\')._height\" />\r\n                                             " +
                "                       </Parallel>\r\n                                                   " +
                "             </Sequence>\r\n                                                           " +
                "     </OnShow>\r\n                                                                <OnH" +
                "ide>\r\n                                                                    \r\n         " +
                "                                                        <Parallel Duration=\".4\">\r\n    " +
                "                                                                    <FadeOut />\r\n    " +
                "                                                                    <Length PropertyKey" +
                "=\"height\" StartValueScript=\"$find(\'ACodeAutoCompleteEx\')._height\" EndValue=\"0\" />\r\n  " +
                "                                                              </Parallel>\r\n           " +
                "                                                 </OnHide>\r\n                            " +
                "                    ";
            
            #line default
            
            #line hidden
            
            #line 15424 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 15424 + 4411 = 19835, the start of the next literal. Most of those 4411 characters
            // are the animation markup above.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        15424,
                        4411,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 174 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 174 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Closes the code entry cells and row, and opens the right-aligned cell that holds
            // UpdatePanel2.
            @__ctrl.Text = "                                                            \r\n               " +
                "                                         </td>\r\n                                " +
                "                    </tr>\r\n                                                </tab" +
                "le>\r\n                                            </td>\r\n                               " +
                "         </tr>\r\n                                        <tr>\r\n                       " +
                "                     <td align=\"right\">\r\n                                           " +
                "     ";
            
            #line default
            
            #line hidden
            
            #line 19835 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 19835 + 498 = 20333, where UpdatePanel2 begins.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        19835,
                        498,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 231 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 231 "..\..\SampleLogin\MultiAnalysis.aspx"
            // First child of UpdatePanel2's template: the whitespace before the available-tests
            // grid.
            @__ctrl.Text = "\r\n                                                        ";
            
            #line default
            
            #line hidden
            
            #line 20454 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // UpdatePanel2 starts at 20333, so the panel's opening markup takes the 121 characters
            // before this literal at 20454.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        20454,
                        58,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control21(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            
            #line 232 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Styles only the header cell of the Select column. The Select column of
            // SelectTestGridView gets no header setting.
            __ctrl.CssClass = "left_align";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control22(Infragistics.Web.UI.Framework.GridCheckBox __ctrl) {
            
            #line 234 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Sets the images the Select column shows for checked and unchecked cells. The ~/
            // prefix makes both paths application-relative instead of page-relative.
            __ctrl.CheckedImageUrl = "~/Images/Checked.png";
            
            #line default
            
            #line hidden
            
            #line 234 "..\..\SampleLogin\MultiAnalysis.aspx"
            __ctrl.UncheckedImageUrl = "~/Images/Unchecked.png";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundCheckBoxField __BuildControl__control20() {
            Infragistics.Web.UI.GridControls.BoundCheckBoxField @__ctrl;
            // Builds the checkbox column of the available-tests grid.
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundCheckBoxField();
            
            #line 234 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Key is how behaviors refer to a column. The filtering and editing settings further
            // down use ColumnKey "Select", so renaming this key means changing them too.
            @__ctrl.Key = "Select";
            
            #line default
            
            #line hidden
            
            #line 234 "..\..\SampleLogin\MultiAnalysis.aspx"
            // 25 pixels of the grid's 350-pixel width. With ACODE at 120 pixels, 205 pixels remain
            // for the name column, which has no width of its own.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("25px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 231 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Binds to a data field named Select, so the rows given to this grid must carry that
            // field with a value the checkbox can show.
            @__ctrl.DataFieldName = "Select";
            
            #line default
            
            #line hidden
            
            #line 232 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The header and checkbox objects already belong to the field. These two calls
            // configure them in place instead of creating and assigning new objects.
            this.__BuildControl__control21(@__ctrl.Header);
            
            #line 233 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control22(@__ctrl.CheckBox);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control24(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            
            #line 237 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Header text only. The Select header, by contrast, gets a class and no text.
            @__ctrl.Text = "Analysis Code";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control23() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            
            #line 235 "..\..\SampleLogin\MultiAnalysis.aspx"
            // DataFieldName picks the bound field, and Key names the column for behaviors. Both
            // are ACODE here, and the grid's DataKeyFields uses ACODE as well.
            @__ctrl.DataFieldName = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 237 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Key = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 237 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The code column is 120 pixels wide, parsed with the invariant culture like the other
            // sizes.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("120px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 237 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control24(@__ctrl.Header);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control26(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            
            #line 240 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "Analysis Name";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control25() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            
            #line 238 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Binds the name column to ANAME. Its Key below is the name that the filtering and
            // editing settings use.
            @__ctrl.DataFieldName = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 240 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Key = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 240 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The header is configured after Key is set, and no width is given, so the column's
            // size comes from the grid's remaining space.
            this.__BuildControl__control26(@__ctrl.Header);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control19(Infragistics.Web.UI.GridControls.GridFieldCollection __ctrl) {
            
            #line 233 "..\..\SampleLogin\MultiAnalysis.aspx"

            // The order of the Add calls is the left-to-right column order: checkbox, code, name.
            Infragistics.Web.UI.GridControls.BoundCheckBoxField __ctrl1 = this.__BuildControl__control20();
            __ctrl.Add(__ctrl1);

            Infragistics.Web.UI.GridControls.BoundDataField __ctrl2 = this.__BuildControl__control23();
            __ctrl.Add(__ctrl2);

            Infragistics.Web.UI.GridControls.BoundDataField __ctrl3 = this.__BuildControl__control25();
            __ctrl.Add(__ctrl3);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control27(Infragistics.Web.UI.GridControls.GridClientEvents __ctrl) {
            
            #line 244 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Names the browser function that the grid calls when a cell is clicked. It must exist
            // in the page's script as AvailTestGridView_Click.
            __ctrl.Click = "AvailTestGridView_Click";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Paging __BuildControl__control29() {
            // 15 rows per page, so a list of 31 tests shows as pages of 15, 15 and 1. The pager
            // shows numbered links plus first and last links, and QuickPages sets how many
            // numbered page links are offered.
            return new Infragistics.Web.UI.GridControls.Paging() {
                    
                    #line 247 "..\..\SampleLogin\MultiAnalysis.aspx"
                    PagerMode = Infragistics.Web.UI.GridControls.PagerMode.NumericFirstLast, 
                    
                    #line default
                    
                    #line hidden
                    
                    #line 248 "..\..\SampleLogin\MultiAnalysis.aspx"
                    PageSize = 15, 
                    
                    #line default
                    
                    #line hidden
                    
                    #line 246 "..\..\SampleLogin\MultiAnalysis.aspx"
                    QuickPages = 4, 
                    
                    #line default
                    
                    #line hidden
                    };
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Sorting __BuildControl__control30() {
            // Multi mode lets the user sort by more than one column at a time, instead of each new
            // sort replacing the previous one.
            return new Infragistics.Web.UI.GridControls.Sorting() {
                    
                    #line 251 "..\..\SampleLogin\MultiAnalysis.aspx"
                    SortingMode = Infragistics.Web.UI.GridControls.SortingMode.Multi, 
                    
                    #line default
                    
                    #line hidden
                    };
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting __BuildControl__control33() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            
            #line 253 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Filtering settings are matched to columns by ColumnKey, which must equal a Key set
            // on a column. Here that is ACODE, the code column.
            @__ctrl.ColumnKey = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 253 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Enabled = true;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting __BuildControl__control34() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            
            #line 254 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Filtering for the name column, matched to the Key set in __BuildControl__control25.
            @__ctrl.ColumnKey = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 254 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Enabled = true;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting __BuildControl__control35() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            
            #line 255 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ColumnKey = "Select";
            
            #line default
            
            #line hidden
            
            #line 255 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Filtering is turned off for the checkbox column, so only the code and name can be
            // filtered.
            @__ctrl.Enabled = false;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control32(Infragistics.Web.UI.GridControls.ColumnFilteringSettings __ctrl) {
            
            #line 253 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Adds the three per-column filtering settings. Each one finds its column by key, so
            // their order here only decides their order inside the collection.
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting __ctrl1 = this.__BuildControl__control33();
            __ctrl.Add(__ctrl1);

            Infragistics.Web.UI.GridControls.ColumnFilteringSetting __ctrl2 = this.__BuildControl__control34();
            __ctrl.Add(__ctrl2);

            Infragistics.Web.UI.GridControls.ColumnFilteringSetting __ctrl3 = this.__BuildControl__control35();
            __ctrl.Add(__ctrl3);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Filtering __BuildControl__control31() {
            Infragistics.Web.UI.GridControls.Filtering @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Filtering();
            
            #line 252 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Wraps the per-column settings in the grid's filtering behavior. The class sets how
            // the filter row is styled.
            @__ctrl.FilteringCssClass = "left_align";
            
            #line default
            
            #line hidden
            
            #line 253 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control32(@__ctrl.ColumnSettings);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Selection __BuildControl__control36() {
            // One row can be selected at a time, and clicking a cell selects that cell rather than
            // its whole row.
            return new Infragistics.Web.UI.GridControls.Selection() {
                    
                    #line 259 "..\..\SampleLogin\MultiAnalysis.aspx"
                    RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single, 
                    
                    #line default
                    
                    #line hidden
                    
                    #line 258 "..\..\SampleLogin\MultiAnalysis.aspx"
                    Enabled = true, 
                    
                    #line default
                    
                    #line hidden
                    
                    #line 260 "..\..\SampleLogin\MultiAnalysis.aspx"
                    CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Cell, 
                    
                    #line default
                    
                    #line hidden
                    };
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control41() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            
            #line 279 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Of the three columns, only Select is editable. A user can tick or untick a row but
            // cannot change its code or name.
            @__ctrl.ColumnKey = "Select";
            
            #line default
            
            #line hidden
            
            #line 280 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ReadOnly = false;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control42() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            
            #line 282 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ColumnKey = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 282 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The code column is read-only, so a typed edit cannot alter the grid's key values.
            @__ctrl.ReadOnly = true;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control43() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            
            #line 283 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ColumnKey = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 283 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The name column is read-only as well.
            @__ctrl.ReadOnly = true;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control40(Infragistics.Web.UI.GridControls.EditingColumnSettings __ctrl) {
            
            #line 280 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Adds the three per-column editing settings to CellEditing's ColumnSettings, one for
            // each column key.
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl1 = this.__BuildControl__control41();
            __ctrl.Add(__ctrl1);

            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl2 = this.__BuildControl__control42();
            __ctrl.Add(__ctrl2);

            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl3 = this.__BuildControl__control43();
            __ctrl.Add(__ctrl3);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.CellEditing __BuildControl__control39() {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.CellEditing();
            
            #line 276 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Turns on cell editing. The Select column's ReadOnly false has an effect only while
            // this behavior is enabled.
            @__ctrl.Enabled = true;
            
            #line default
            
            #line hidden
            
            #line 279 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control40(@__ctrl.ColumnSettings);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control38(Infragistics.Web.UI.GridControls.EditingBehaviorCollection __ctrl) {
            
            #line 275 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Cell editing is the only editing behavior added to the grid's editing core.
            Infragistics.Web.UI.GridControls.CellEditing __ctrl1 = this.__BuildControl__control39();
            __ctrl.Add(__ctrl1);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingCore __BuildControl__control37() {
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingCore();
            
            #line 275 "..\..\SampleLogin\MultiAnalysis.aspx"
            // EditingCore is the container that the editing behaviors hang from. It is added to
            // the grid like paging or sorting.
            this.__BuildControl__control38(@__ctrl.Behaviors);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control28(Infragistics.Web.UI.GridControls.Behaviors __ctrl) {
            
            #line 246 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Adds five behaviors in this order: paging, sorting, filtering, selection, editing.
            Infragistics.Web.UI.GridControls.Paging __ctrl1 = this.__BuildControl__control29();
            __ctrl.Add(__ctrl1);

            Infragistics.Web.UI.GridControls.Sorting __ctrl2 = this.__BuildControl__control30();
            __ctrl.Add(__ctrl2);

            Infragistics.Web.UI.GridControls.Filtering __ctrl3 = this.__BuildControl__control31();
            __ctrl.Add(__ctrl3);

            Infragistics.Web.UI.GridControls.Selection __ctrl4 = this.__BuildControl__control36();
            __ctrl.Add(__ctrl4);

            Infragistics.Web.UI.GridControls.EditingCore __ctrl5 = this.__BuildControl__control37();
            __ctrl.Add(__ctrl5);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.WebDataGrid __BuildControlAvailTestGridView() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            // Builds the available-tests grid and stores it in AvailTestGridView. Its scalar
            // properties are set first, then its columns, client events and behaviors come from
            // the helper methods above.
            this.AvailTestGridView = @__ctrl;
            
            #line 229 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 229 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 229 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "AvailTestGridView";
            
            #line default
            
            #line hidden
            
            #line 229 "..\..\SampleLogin\MultiAnalysis.aspx"
            // With view state on, the grid keeps its state across postbacks instead of having to
            // be rebound on every one.
            @__ctrl.EnableViewState = true;
            
            #line default
            
            #line hidden
            
            #line 230 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Only the three columns defined below are shown. Any other fields in the bound data
            // are not displayed.
            @__ctrl.AutoGenerateColumns = false;
            
            #line default
            
            #line hidden
            
            #line 242 "..\..\SampleLogin\MultiAnalysis.aspx"
            // 480 pixels tall and, below, 350 pixels wide, the same size as SelectTestGridView.
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("480px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 229 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Rows are keyed by ACODE, so the bound data should hold each analysis code only once.
            @__ctrl.DataKeyFields = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 229 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("350px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 230 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.StyleSetName = "Default";
            
            #line default
            
            #line hidden
            
            #line 233 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Columns, client events and behaviors are filled in the same order as in the markup,
            // using the collections the grid already owns.
            this.__BuildControl__control19(@__ctrl.Columns);
            
            #line 244 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control27(@__ctrl.ClientEvents);
            
            #line 246 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control28(@__ctrl.Behaviors);
            
            #line 246 "..\..\SampleLogin\MultiAnalysis.aspx"
             // The PageIndexChanged handler is attached after the behaviors are built, so the
             // paging behavior already exists when the event is wired. It runs
             // AvailTestGridView_PageIndexChanged in the code-behind.
             @__ctrl.PageIndexChanged += new Infragistics.Web.UI.GridControls.PageIndexChangedHandler(this.AvailTestGridView_PageIndexChanged);
            
            #line default
            
            #line hidden
            
            #line 20512 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 20512 is 20454 plus the 58-character literal before the grid. 20512 + 4420 = 24932,
            // where the next literal starts.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        20512,
                        4420,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control44() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 270 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 270 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                        ";
            
            #line default
            
            #line hidden
            
            #line 24932 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        24932,
                        58,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchkAvailSelectAll() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            // Builds the select-all checkbox for the available-tests grid and stores it in
            // chkAvailSelectAll.
            this.chkAvailSelectAll = @__ctrl;
            
            #line 271 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 271 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 271 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "chkAvailSelectAll";
            
            #line default
            
            #line hidden
            
            #line 271 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "Select All";
            
            #line default
            
            #line hidden
            
            #line 271 "..\..\SampleLogin\MultiAnalysis.aspx"
            // AutoPostBack makes a tick post the form at once, raising CheckedChanged on the
            // server.
            @__ctrl.AutoPostBack = true;
            
            #line default
            
            #line hidden
            
            #line 271 "..\..\SampleLogin\MultiAnalysis.aspx"
            // With CausesValidation true, any validators on the page run before that postback.
            @__ctrl.CausesValidation = true;
            
            #line default
            
            #line hidden
            
            #line 271 "..\..\SampleLogin\MultiAnalysis.aspx"
            // While Visible is false, the server renders nothing for this checkbox. Its style,
            // AutoPostBack and handler come into play only if Visible is set to true.
            @__ctrl.Visible = false;
            
            #line default
            
            #line hidden
            
            #line 273 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "display:none");
            
            #line default
            
            #line hidden
            
            #line 271 "..\..\SampleLogin\MultiAnalysis.aspx"
             // CheckedChanged runs AvailTestCheckBoxClicked. It fires on a postback in which the
             // posted checked state differs from the previous one.
             @__ctrl.CheckedChanged += new System.EventHandler(this.AvailTestCheckBoxClicked);
            
            #line default
            
            #line hidden
            
            #line 24990 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 24932 + 58 = 24990, and 24990 + 259 = 25249.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        24990,
                        259,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control45() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 274 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 274 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                        ";
            
            #line default
            
            #line hidden
            
            #line 25249 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        25249,
                        58,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlSelectAvailChkVal() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            // A hidden input inside UpdatePanel2. Whatever its Value holds is posted back with the
            // form and restored into Value on the server.
            this.SelectAvailChkVal = @__ctrl;
            
            #line 275 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 275 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "SelectAvailChkVal";
            
            #line default
            
            #line hidden
            
            #line 25307 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 25249 + 58 = 25307, and 25307 + 57 = 25364.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        25307,
                        57,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control46() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 276 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 276 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                        ";
            
            #line default
            
            #line hidden
            
            #line 25364 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        25364,
                        58,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnSelectAvail() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // Builds btnSelectAvail. The script written by __Render__control1 receives this
            // button's ClientID.
            this.btnSelectAvail = @__ctrl;
            
            #line 277 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 277 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 277 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "btnSelectAvail";
            
            #line default
            
            #line hidden
            
            #line 277 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The caption "Button" is never seen, because the style below hides the button.
            @__ctrl.Text = "Button";
            
            #line default
            
            #line hidden
            
            #line 277 "..\..\SampleLogin\MultiAnalysis.aspx"
            // CausesValidation false lets this button post back even when page validators would
            // fail.
            @__ctrl.CausesValidation = false;
            
            #line default
            
            #line hidden
            
            #line 277 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "visibility: hidden");
            
            #line default
            
            #line hidden
            
            #line 277 "..\..\SampleLogin\MultiAnalysis.aspx"
             // visibility: hidden keeps the button's space in the layout, unlike btnAcode's
             // display: none, but either way a user cannot click it. Click runs
             // btnSelectAvail_Click.
             @__ctrl.Click += new System.EventHandler(this.btnSelectAvail_Click);
            
            #line default
            
            #line hidden
            
            #line 25422 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 25364 + 58 = 25422, and 25422 + 207 = 25629.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        25422,
                        207,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control47() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 278 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 278 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Last child of UpdatePanel2's template.
            @__ctrl.Text = "\r\n                                                    ";
            
            #line default
            
            #line hidden
            
            #line 25629 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // This literal ends at 25683 (25629 + 54). UpdatePanel2's span ends 86 characters
            // later, at 25769.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        25629,
                        54,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Template build method for UpdatePanel2. It adds nine children in markup order, with
        /// literals alternating between the grid, the select-all checkbox, the hidden field and the
        /// hidden button. The container it receives is the panel's content container, not the panel
        /// itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control17(System.Web.UI.Control __ctrl) {
            
            #line 226 "..\..\SampleLogin\MultiAnalysis.aspx"
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control18();
            System.Web.UI.IParserAccessor __parser =  ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);

            Infragistics.Web.UI.GridControls.WebDataGrid __ctrl2 = this.__BuildControlAvailTestGridView();
            __parser.AddParsedSubObject(__ctrl2);

            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control44();
            __parser.AddParsedSubObject(__ctrl3);

            System.Web.UI.WebControls.CheckBox __ctrl4 = this.__BuildControlchkAvailSelectAll();
            __parser.AddParsedSubObject(__ctrl4);

            System.Web.UI.LiteralControl __ctrl5 = this.__BuildControl__control45();
            __parser.AddParsedSubObject(__ctrl5);

            System.Web.UI.WebControls.HiddenField __ctrl6 = this.__BuildControlSelectAvailChkVal();
            __parser.AddParsedSubObject(__ctrl6);

            System.Web.UI.LiteralControl __ctrl7 = this.__BuildControl__control46();
            __parser.AddParsedSubObject(__ctrl7);

            System.Web.UI.WebControls.Button __ctrl8 = this.__BuildControlbtnSelectAvail();
            __parser.AddParsedSubObject(__ctrl8);

            System.Web.UI.LiteralControl __ctrl9 = this.__BuildControl__control47();
            __parser.AddParsedSubObject(__ctrl9);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanel2() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            // Builds UpdatePanel2 around the available-tests grid. No UpdateMode is set, so the
            // panel uses the default.
            this.UpdatePanel2 = @__ctrl;
            
            #line 225 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 225 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The content is built later, when the panel instantiates this template. Only then are
            // fields such as AvailTestGridView and btnSelectAvail assigned.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control17));
            
            #line default
            
            #line hidden
            
            #line 225 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "UpdatePanel2";
            
            #line default
            
            #line hidden
            
            #line 20333 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 20333 + 5436 = 25769, the start of __BuildControl__control48.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        20333,
                        5436,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control48() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 287 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 287 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Closes the left column's tables and opens the center cell that holds the move
            // buttons.
            @__ctrl.Text = "\r\n                                            </td>\r\n                         " +
                "               </tr>\r\n                                    </table>\r\n                " +
                "                </td>\r\n                                <td align=\"center\">\r\n           " +
                "                         ";
            
            #line default
            
            #line hidden
            
            #line 25769 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 25769 + 274 = 26043.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        25769,
                        274,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlAddButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // Builds the Move Right image button and stores it in AddButton.
            this.AddButton = @__ctrl;
            
            #line 290 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 290 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 290 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "AddButton";
            
            #line default
            
            #line hidden
            
            #line 296 "..\..\SampleLogin\MultiAnalysis.aspx"
            // ChangeOccur() runs in the browser before the postback script. The string does not
            // return a value, so the postback goes ahead whatever ChangeOccur does, unless it
            // throws.
            @__ctrl.OnClientClick = "ChangeOccur();";
            
            #line default
            
            #line hidden
            
            #line 291 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseout", "SetRightMoveImageOff(this)");
            
            #line default
            
            #line hidden
            
            #line 292 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseover", "SetRightMoveImageOn(this)");
            
            #line default
            
            #line hidden
            
            #line 293 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("src", "../images/Btn_MoveRight_Reg.gif");
            
            #line default
            
            #line hidden
            
            #line 294 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Move Right");
            
            #line default
            
            #line hidden
            
            #line 290 "..\..\SampleLogin\MultiAnalysis.aspx"
            // 40 pixels wide here and 40 tall below. Unit.Parse with the invariant culture keeps
            // both parses independent of the request culture.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("40px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 290 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("40px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 295 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            
            #line default
            
            #line hidden
            
            #line 290 "..\..\SampleLogin\MultiAnalysis.aspx"
             // Because this is an ImageClickEventHandler, AddButton_Click receives the click
             // coordinates as well as the sender.
             @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.AddButton_Click);
            
            #line default
            
            #line hidden
            
            #line 26043 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 26043 + 414 = 26457.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        26043,
                        414,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control49() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 297 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 297 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Three line breaks separate the Move Right and Move Left buttons.
            @__ctrl.Text = "\r\n                                    <br />\r\n                                 " +
                "   <br />\r\n                                    <br />\r\n                               " +
                "     ";
            
            #line default
            
            #line hidden
            
            #line 26457 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 26457 + 170 = 26627.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        26457,
                        170,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlRemoveButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // Builds the Move Left image button, the mirror of AddButton, with left-pointing
            // images and its own handler.
            this.RemoveButton = @__ctrl;
            
            #line 303 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 303 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 303 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "RemoveButton";
            
            #line default
            
            #line hidden
            
            #line 309 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The same ChangeOccur() call as AddButton, so both move buttons run it before
            // posting.
            @__ctrl.OnClientClick = "ChangeOccur();";
            
            #line default
            
            #line hidden
            
            #line 304 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseout", "SetLeftMoveImageOff(this)");
            
            #line default
            
            #line hidden
            
            #line 305 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseover", "SetLeftMoveImageOn(this)");
            
            #line default
            
            #line hidden
            
            #line 306 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("src", "../images/Btn_MoveLeft_Reg.gif");
            
            #line default
            
            #line hidden
            
            #line 307 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Move Left");
            
            #line default
            
            #line hidden
            
            #line 303 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("40px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 303 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("40px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 308 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            
            #line default
            
            #line hidden
            
            #line 303 "..\..\SampleLogin\MultiAnalysis.aspx"
             // Runs RemoveButton_Click with the click coordinates.
             @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.RemoveButton_Click);
            
            #line default
            
            #line hidden
            
            #line 26627 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 26627 + 413 = 27040.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        26627,
                        413,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control50() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 310 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 310 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Closes the center cell and opens the right column. The last cell opened here has
            // display:none, so Label2 inside it stays off screen even when the label itself is
            // made visible.
            @__ctrl.Text = "\r\n                                </td>\r\n                                <td a" +
                "lign=\"left\">\r\n                                    <table>\r\n                       " +
                "                 <tr>\r\n                                            <td>\r\n         " +
                "                                       <table width=\"350px\">\r\n                       " +
                "                                     <tr>\r\n                                            " +
                "                <td align=\"right\" style=\"display:none\">\r\n                             " +
                "                               ";
            
            #line default
            
            #line hidden
            
            #line 27040 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 27040 + 519 = 27559.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        27040,
                        519,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control51() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 318 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 318 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Whitespace before Label2 inside the hidden cell.
            @__ctrl.Text = "\r\n                                                            ";
            
            #line default
            
            #line hidden
            
            #line 27789 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        27789,
                        62,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control52() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 319 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The single character "0" written between Label2's tags in the markup.
            @__ctrl.Text = "0";
            
            #line default
            
            #line hidden
            
            #line 28100 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // Traced at 28100 with length 1, inside Label2's span of 27851 to 28113.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        28100,
                        1,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLabel2() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // Builds Label2, a bordered label with a light background, and stores it in Label2.
            this.Label2 = @__ctrl;
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "Label2";
            
            #line default
            
            #line hidden
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            // RGB 255, 255, 192, a pale yellow background.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            
            #line default
            
            #line hidden
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            
            #line default
            
            #line hidden
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            // A 1-pixel solid black border, with the width parsed using the invariant culture.
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Parse("1px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.BorderColor = System.Drawing.Color.Black;
            
            #line default
            
            #line hidden
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            // With view state off, Text assigned in one request is not kept for the next postback
            // and has to be set again each time.
            @__ctrl.EnableViewState = false;
            
            #line default
            
            #line hidden
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Nothing renders for this label until Visible is set to true.
            @__ctrl.Visible = false;
            
            #line default
            
            #line hidden
            
            #line 314 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "position: relative;");
            
            #line default
            
            #line hidden
            
            #line 313 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Label turns a lone literal child into its Text, so Label2 starts with Text "0"
            // instead of holding a child control.
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control52();
            System.Web.UI.IParserAccessor __parser =  ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            
            #line hidden
            
            #line 27851 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 27851 + 262 = 28113.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        27851,
                        262,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control53() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 316 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 316 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Closes the hidden cell and opens the cell for the right-hand caption.
            @__ctrl.Text = "\r\n                                                        </td>\r\n      " +
                "                                                  <td align=\"left\">\r\n               " +
                "                                             ";
            
            #line default
            
            #line hidden
            
            #line 28113 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 28113 + 200 = 28313.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        28113,
                        200,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLabel3() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // Builds the "Current Tests Selected" caption above the right-hand grid and stores it
            // in Label3.
            this.Label3 = @__ctrl;
            
            #line 320 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 320 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 320 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "Label3";
            
            #line default
            
            #line hidden
            
            #line 320 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.CssClass = "DefaultFont";
            
            #line default
            
            #line hidden
            
            #line 320 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "Current Tests Selected";
            
            #line default
            
            #line hidden
            
            #line 28313 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 28313 + 103 = 28416.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        28313,
                        103,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control54() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 320 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 320 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Closes the caption tables and opens a two-column cell that holds UpdatePanel3.
            @__ctrl.Text = "\r\n                                                        </td>\r\n        " +
                "                                            </tr>\r\n                                  " +
                "          </table>\r\n                                             </td>\r\n                  " +
                "                      </tr>\r\n                                    </table>\r\n              " +
                "                      <table>\r\n                                        <tr>\r\n         " +
                "                                   <td align=\"left\" colspan=\"2\">\r\n                       " +
                "                         ";
            
            #line default
            
            #line hidden
            
            #line 28416 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 28416 + 541 = 28957, where UpdatePanel3 begins.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        28416,
                        541,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control56() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 336 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 336 "..\..\SampleLogin\MultiAnalysis.aspx"
            // First child of UpdatePanel3's template: the whitespace before the selected-tests
            // grid.
            @__ctrl.Text = "\r\n                                                        ";
            
            #line default
            
            #line hidden
            
            #line 29078 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // This literal sits 121 characters after UpdatePanel3's start at 28957.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        29078,
                        58,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control59(Infragistics.Web.UI.Framework.GridCheckBox __ctrl) {
            
            #line 338 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The same checked and unchecked images as the available grid's Select column.
            __ctrl.CheckedImageUrl = "~/Images/Checked.png";
            
            #line default
            
            #line hidden
            
            #line 338 "..\..\SampleLogin\MultiAnalysis.aspx"
            __ctrl.UncheckedImageUrl = "~/Images/Unchecked.png";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundCheckBoxField __BuildControl__control58() {
            Infragistics.Web.UI.GridControls.BoundCheckBoxField @__ctrl;
            // Checkbox column of the selected-tests grid. Unlike the available grid's Select
            // column, it gets no header setting.
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundCheckBoxField();
            
            #line 338 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Key = "Select";
            
            #line default
            
            #line hidden
            
            #line 338 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("25px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 335 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.DataFieldName = "Select";
            
            #line default
            
            #line hidden
            
            #line 337 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Only the checkbox object is configured. The header keeps its defaults.
            this.__BuildControl__control59(@__ctrl.CheckBox);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control61(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            
            #line 341 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "Analysis Code";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control60() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            
            #line 339 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Code column bound to ACODE, matching the available grid's code column.
            @__ctrl.DataFieldName = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 339 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Key = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 341 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("120px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 341 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control61(@__ctrl.Header);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control63(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            
            #line 344 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "Analysis Name";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control62() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            
            #line 342 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Name column bound to ANAME, with no width.
            @__ctrl.DataFieldName = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 344 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Key = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 344 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control63(@__ctrl.Header);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control57(Infragistics.Web.UI.GridControls.GridFieldCollection __ctrl) {
            
            #line 337 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Column order is checkbox, code, name, the same as in the available grid.
            Infragistics.Web.UI.GridControls.BoundCheckBoxField __ctrl1 = this.__BuildControl__control58();
            __ctrl.Add(__ctrl1);

            Infragistics.Web.UI.GridControls.BoundDataField __ctrl2 = this.__BuildControl__control60();
            __ctrl.Add(__ctrl2);

            Infragistics.Web.UI.GridControls.BoundDataField __ctrl3 = this.__BuildControl__control62();
            __ctrl.Add(__ctrl3);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control64(Infragistics.Web.UI.GridControls.GridClientEvents __ctrl) {
            
            #line 348 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Client cell clicks go to the browser function SelectTestGridView_Click.
            __ctrl.Click = "SelectTestGridView_Click";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Paging __BuildControl__control66() {
            // The same paging as the available grid: 15 rows per page with numbered, first and
            // last links.
            return new Infragistics.Web.UI.GridControls.Paging() {
                    
                    #line 351 "..\..\SampleLogin\MultiAnalysis.aspx"
                    PagerMode = Infragistics.Web.UI.GridControls.PagerMode.NumericFirstLast, 
                    
                    #line default
                    
                    #line hidden
                    
                    #line 350 "..\..\SampleLogin\MultiAnalysis.aspx"
                    PageSize = 15, 
                    
                    #line default
                    
                    #line hidden
                    
                    #line 350 "..\..\SampleLogin\MultiAnalysis.aspx"
                    QuickPages = 4, 
                    
                    #line default
                    
                    #line hidden
                    };
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Sorting __BuildControl__control67() {
            // Multi-column sorting, as in the available grid.
            return new Infragistics.Web.UI.GridControls.Sorting() {
                    
                    #line 355 "..\..\SampleLogin\MultiAnalysis.aspx"
                    SortingMode = Infragistics.Web.UI.GridControls.SortingMode.Multi, 
                    
                    #line default
                    
                    #line hidden
                    };
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting __BuildControl__control70() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            
            #line 356 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Filtering is enabled for the code column, matched by key.
            @__ctrl.ColumnKey = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 356 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Enabled = true;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting __BuildControl__control71() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            
            #line 357 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ColumnKey = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 357 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Enabled = true;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.ColumnFilteringSetting __BuildControl__control72() {
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.ColumnFilteringSetting();
            
            #line 358 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ColumnKey = "Select";
            
            #line default
            
            #line hidden
            
            #line 358 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Filtering is off for the checkbox column.
            @__ctrl.Enabled = false;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control69(Infragistics.Web.UI.GridControls.ColumnFilteringSettings __ctrl) {
            
            #line 356 "..\..\SampleLogin\MultiAnalysis.aspx"

            // The same three filtering settings as the available grid, matched to this grid's
            // columns by key.
            Infragistics.Web.UI.GridControls.ColumnFilteringSetting __ctrl1 = this.__BuildControl__control70();
            __ctrl.Add(__ctrl1);

            Infragistics.Web.UI.GridControls.ColumnFilteringSetting __ctrl2 = this.__BuildControl__control71();
            __ctrl.Add(__ctrl2);

            Infragistics.Web.UI.GridControls.ColumnFilteringSetting __ctrl3 = this.__BuildControl__control72();
            __ctrl.Add(__ctrl3);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Filtering __BuildControl__control68() {
            Infragistics.Web.UI.GridControls.Filtering @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Filtering();
            
            #line 354 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The same filter-row class as the available grid.
            @__ctrl.FilteringCssClass = "left_align";
            
            #line default
            
            #line hidden
            
            #line 356 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control69(@__ctrl.ColumnSettings);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.ColumnFixing __BuildControl__control73() {
            // Column fixing is built, but with Enabled false columns cannot be pinned.
            // AutoAdjustCells matters only once fixing is turned on.
            return new Infragistics.Web.UI.GridControls.ColumnFixing() {
                    
                    #line 361 "..\..\SampleLogin\MultiAnalysis.aspx"
                    AutoAdjustCells = true, 
                    
                    #line default
                    
                    #line hidden
                    
                    #line 360 "..\..\SampleLogin\MultiAnalysis.aspx"
                    Enabled = false, 
                    
                    #line default
                    
                    #line hidden
                    };
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.Selection __BuildControl__control74() {
            // Single-row selection with cell-level click selection, as in the available grid.
            return new Infragistics.Web.UI.GridControls.Selection() {
                    
                    #line 365 "..\..\SampleLogin\MultiAnalysis.aspx"
                    RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single, 
                    
                    #line default
                    
                    #line hidden
                    
                    #line 364 "..\..\SampleLogin\MultiAnalysis.aspx"
                    Enabled = true, 
                    
                    #line default
                    
                    #line hidden
                    
                    #line 366 "..\..\SampleLogin\MultiAnalysis.aspx"
                    CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Cell, 
                    
                    #line default
                    
                    #line hidden
                    };
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control79() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            
            #line 383 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Only the Select column is editable in this grid as well.
            @__ctrl.ColumnKey = "Select";
            
            #line default
            
            #line hidden
            
            #line 384 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ReadOnly = false;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control80() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            
            #line 386 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ColumnKey = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 386 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ReadOnly = true;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control81() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            
            #line 387 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ColumnKey = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 387 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ReadOnly = true;
            
            #line default
            
            #line hidden
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control78(Infragistics.Web.UI.GridControls.EditingColumnSettings __ctrl) {
            
            #line 384 "..\..\SampleLogin\MultiAnalysis.aspx"

            // The same three editing settings as the available grid.
            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl1 = this.__BuildControl__control79();
            __ctrl.Add(__ctrl1);

            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl2 = this.__BuildControl__control80();
            __ctrl.Add(__ctrl2);

            Infragistics.Web.UI.GridControls.EditingColumnSetting __ctrl3 = this.__BuildControl__control81();
            __ctrl.Add(__ctrl3);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.CellEditing __BuildControl__control77() {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.CellEditing();
            
            #line 380 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Enables cell editing so that the Select column can be ticked.
            @__ctrl.Enabled = true;
            
            #line default
            
            #line hidden
            
            #line 383 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control78(@__ctrl.ColumnSettings);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control76(Infragistics.Web.UI.GridControls.EditingBehaviorCollection __ctrl) {
            
            #line 379 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Cell editing is the only editing behavior added.
            Infragistics.Web.UI.GridControls.CellEditing __ctrl1 = this.__BuildControl__control77();
            __ctrl.Add(__ctrl1);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingCore __BuildControl__control75() {
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingCore();
            
            #line 379 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The editing core holds the cell editing behavior.
            this.__BuildControl__control76(@__ctrl.Behaviors);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control65(Infragistics.Web.UI.GridControls.Behaviors __ctrl) {
            
            #line 350 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Six behaviors, one more than the available grid: column fixing is added between
            // filtering and selection.
            Infragistics.Web.UI.GridControls.Paging __ctrl1 = this.__BuildControl__control66();
            __ctrl.Add(__ctrl1);

            Infragistics.Web.UI.GridControls.Sorting __ctrl2 = this.__BuildControl__control67();
            __ctrl.Add(__ctrl2);

            Infragistics.Web.UI.GridControls.Filtering __ctrl3 = this.__BuildControl__control68();
            __ctrl.Add(__ctrl3);

            Infragistics.Web.UI.GridControls.ColumnFixing __ctrl4 = this.__BuildControl__control73();
            __ctrl.Add(__ctrl4);

            Infragistics.Web.UI.GridControls.Selection __ctrl5 = this.__BuildControl__control74();
            __ctrl.Add(__ctrl5);

            Infragistics.Web.UI.GridControls.EditingCore __ctrl6 = this.__BuildControl__control75();
            __ctrl.Add(__ctrl6);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.WebDataGrid __BuildControlSelectTestGridView() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            // Builds the selected-tests grid, the counterpart of AvailTestGridView, with the same
            // size, key field and columns, and stores it in SelectTestGridView.
            this.SelectTestGridView = @__ctrl;
            
            #line 334 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 334 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 334 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "SelectTestGridView";
            
            #line default
            
            #line hidden
            
            #line 334 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.EnableViewState = true;
            
            #line default
            
            #line hidden
            
            #line 334 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.AutoGenerateColumns = false;
            
            #line default
            
            #line hidden
            
            #line 334 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Keyed by ACODE, the same key field as the available grid.
            @__ctrl.DataKeyFields = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 334 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("350px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 334 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.StyleSetName = "Default";
            
            #line default
            
            #line hidden
            
            #line 334 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("480px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 337 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control57(@__ctrl.Columns);
            
            #line 348 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control64(@__ctrl.ClientEvents);
            
            #line 350 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control65(@__ctrl.Behaviors);
            
            #line 350 "..\..\SampleLogin\MultiAnalysis.aspx"
             // Runs SelectTestGridView_PageIndexChanged when the page index changes.
             @__ctrl.PageIndexChanged += new Infragistics.Web.UI.GridControls.PageIndexChangedHandler(this.SelectTestGridView_PageIndexChanged);
            
            #line default
            
            #line hidden
            
            #line 29136 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 29078 + 58 = 29136, and 29136 + 4779 = 33915, where the next literal starts.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        29136,
                        4779,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control82() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 367 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 367 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                        ";
            
            #line default
            
            #line hidden
            
            #line 33915 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        33915,
                        58,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchkSelectAll() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            // Builds the select-all checkbox for the selected-tests grid and stores it in
            // chkSelectAll.
            this.chkSelectAll = @__ctrl;
            
            #line 368 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 368 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 368 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "chkSelectAll";
            
            #line default
            
            #line hidden
            
            #line 368 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "Select All";
            
            #line default
            
            #line hidden
            
            #line 368 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.AutoPostBack = true;
            
            #line default
            
            #line hidden
            
            #line 368 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.CausesValidation = true;
            
            #line default
            
            #line hidden
            
            #line 368 "..\..\SampleLogin\MultiAnalysis.aspx"
            // As with chkAvailSelectAll, nothing renders while Visible is false.
            @__ctrl.Visible = false;
            
            #line default
            
            #line hidden
            
            #line 370 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "display:none");
            
            #line default
            
            #line hidden
            
            #line 368 "..\..\SampleLogin\MultiAnalysis.aspx"
             // CheckedChanged runs SelectedTestCheckBoxClicked on a postback in which the checked
             // state changed.
             @__ctrl.CheckedChanged += new System.EventHandler(this.SelectedTestCheckBoxClicked);
            
            #line default
            
            #line hidden
            
            #line 33973 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 33915 + 58 = 33973, and 33973 + 257 = 34230.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        33973,
                        257,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control83() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 371 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 371 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                        ";
            
            #line default
            
            #line hidden
            
            #line 34230 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        34230,
                        58,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlSelectTestChkVal() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            // A hidden input for the selected grid, the counterpart of SelectAvailChkVal. Its
            // Value is posted back and restored on the server.
            this.SelectTestChkVal = @__ctrl;
            
            #line 372 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 372 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "SelectTestChkVal";
            
            #line default
            
            #line hidden
            
            #line 34288 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 34230 + 58 = 34288, and 34288 + 56 = 34344.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        34288,
                        56,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control84() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 373 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 373 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                        ";
            
            #line default
            
            #line hidden
            
            #line 34344 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        34344,
                        58,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnSelectTest() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // Builds btnSelectTest, the hidden button that the page script clicks after storing a
            // code in HiddenFieldSelAcode.
            this.btnSelectTest = @__ctrl;
            
            #line 374 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 374 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 374 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "btnSelectTest";
            
            #line default
            
            #line hidden
            
            #line 374 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "Button";
            
            #line default
            
            #line hidden
            
            #line 374 "..\..\SampleLogin\MultiAnalysis.aspx"
            // CausesValidation false lets the script-driven click post back without running
            // validators.
            @__ctrl.CausesValidation = false;
            
            #line default
            
            #line hidden
            
            #line 374 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "visibility: hidden");
            
            #line default
            
            #line hidden
            
            #line 374 "..\..\SampleLogin\MultiAnalysis.aspx"
             // Click runs btnSelectTest_Click. Because the button sits in UpdatePanel3 and partial
             // rendering is on, the script-driven click produces an asynchronous postback.
             @__ctrl.Click += new System.EventHandler(this.btnSelectTest_Click);
            
            #line default
            
            #line hidden
            
            #line 34402 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 34344 + 58 = 34402, and 34402 + 205 = 34607.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        34402,
                        205,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control85() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 375 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 375 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Two line breaks and an indent before the details section.
            @__ctrl.Text = "\r\n\r\n                                                        ";
            
            #line default
            
            #line hidden
            
            #line 34607 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        34607,
                        60,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control86() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 388 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 388 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                            ";
            
            #line default
            
            #line hidden
            
            #line 34715 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        34715,
                        62,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control87() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 392 "..\..\SampleLogin\MultiAnalysis.aspx"
            // First child of AnlDetailsGridViewDiv. Like the grid after it, it does not set
            // TemplateControl.
            @__ctrl.Text = "\r\n                                                                ";
            
            #line default
            
            #line hidden
            
            #line 34846 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 34846 is 69 characters after the div's start at 34777; those 69 characters are the
            // div's opening tag.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        34846,
                        66,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control90(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            
            #line 401 "..\..\SampleLogin\MultiAnalysis.aspx"
            __ctrl.Text = "Analysis Code";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control89() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            
            #line 399 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The details grid shows the same code and name fields as the other two grids.
            @__ctrl.DataFieldName = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 399 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Key = "ACODE";
            
            #line default
            
            #line hidden
            
            #line 401 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("120px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 401 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control90(@__ctrl.Header);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control92(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            
            #line 404 "..\..\SampleLogin\MultiAnalysis.aspx"
            __ctrl.Text = "Analysis Name";
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control91() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            
            #line 402 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.DataFieldName = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 404 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Key = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 404 "..\..\SampleLogin\MultiAnalysis.aspx"
            this.__BuildControl__control92(@__ctrl.Header);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control88(Infragistics.Web.UI.GridControls.GridFieldCollection __ctrl) {
            
            #line 399 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Only code and name columns: this grid has no checkbox column and no behaviors.
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl1 = this.__BuildControl__control89();
            __ctrl.Add(__ctrl1);

            Infragistics.Web.UI.GridControls.BoundDataField __ctrl2 = this.__BuildControl__control91();
            __ctrl.Add(__ctrl2);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.WebDataGrid __BuildControlAnlDetailsGridView() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            // Builds AnlDetailsGridView inside the hidden div and stores it in AnlDetailsGridView.
            this.AnlDetailsGridView = @__ctrl;
            
            #line 396 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 396 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "AnlDetailsGridView";
            
            #line default
            
            #line hidden
            
            #line 396 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.EnableViewState = true;
            
            #line default
            
            #line hidden
            
            #line 397 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.AutoGenerateColumns = false;
            
            #line default
            
            #line hidden
            
            #line 409 "..\..\SampleLogin\MultiAnalysis.aspx"
            // 88 pixels tall, much shorter than the 480-pixel grids.
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("88px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 396 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Unlike the other two grids, rows here are keyed by ANAME rather than ACODE.
            @__ctrl.DataKeyFields = "ANAME";
            
            #line default
            
            #line hidden
            
            #line 396 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("350px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 396 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.StyleSetName = "Default";
            
            #line default
            
            #line hidden
            
            #line 399 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Only the columns are configured. No client events, behaviors or server handlers are
            // attached to this grid.
            this.__BuildControl__control88(@__ctrl.Columns);
            
            #line default
            
            #line hidden
            
            #line 34912 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 34846 + 66 = 34912, and 34912 + 1164 = 36076.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        34912,
                        1164,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control93() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 410 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                            ";
            
            #line default
            
            #line hidden
            
            #line 36076 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 36076 + 62 = 36138. The div's span ends at 36144 (34777 + 1367), six characters
            // later, at the closing div tag.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        36076,
                        62,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl __BuildControlAnlDetailsGridViewDiv() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            // Builds a server-side div and stores it in AnlDetailsGridViewDiv. HtmlGenericControl
            // renders the tag name passed to its constructor.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.AnlDetailsGridViewDiv = @__ctrl;
            
            #line 391 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 391 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The style attribute set just below hides the div on the first render. The script
            // function DisplayStudyGroupDetails, written by __Render__control1, finds the div by
            // its ClientID.
            @__ctrl.ID = "AnlDetailsGridViewDiv";
            
            #line default
            
            #line hidden
            
            #line 391 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display:none");
            
            #line default
            
            #line hidden
            
            #line 392 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Three children in order: whitespace, the details grid, whitespace.
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control87();
            System.Web.UI.IParserAccessor __parser =  ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);

            Infragistics.Web.UI.GridControls.WebDataGrid __ctrl2 = this.__BuildControlAnlDetailsGridView();
            __parser.AddParsedSubObject(__ctrl2);

            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control93();
            __parser.AddParsedSubObject(__ctrl3);
            
            #line default
            
            #line hidden
            
            #line 34777 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // The div's span runs from 34777 to 36144.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        34777,
                        1367,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control94() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 411 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 411 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                             ";
            
            #line default
            
            #line hidden
            
            #line 36144 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        36144,
                        63,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnTemp() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // Builds btnTemp and stores it in btnTemp. Like the other helper buttons, it is hidden
            // with visibility: hidden.
            this.btnTemp = @__ctrl;
            
            #line 412 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 412 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 412 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "btnTemp";
            
            #line default
            
            #line hidden
            
            #line 412 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "visibility: hidden");
            
            #line default
            
            #line hidden
            
            #line 412 "..\..\SampleLogin\MultiAnalysis.aspx"
             // Click runs btnTemp_Click. CausesValidation is not set, so unlike btnSelectAvail and
             // btnSelectTest this button keeps the default of true. The script variable named
             // btnTemp in __Render__control1 holds btnSelectTest's element, not this button.
             @__ctrl.Click += new System.EventHandler(this.btnTemp_Click);
            
            #line default
            
            #line hidden
            
            #line 36207 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 36144 + 63 = 36207, and 36207 + 93 = 36300.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        36207,
                        93,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control95() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 413 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 413 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                             ";
            
            #line default
            
            #line hidden
            
            #line 36300 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        36300,
                        63,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlHiddenFieldSelAcode() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            // Builds HiddenFieldSelAcode. The page script writes an analysis code into its value
            // just before clicking btnSelectTest, so the code reaches the server in that same
            // postback.
            this.HiddenFieldSelAcode = @__ctrl;
            
            #line 414 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 414 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "HiddenFieldSelAcode";
            
            #line default
            
            #line hidden
            
            #line 36363 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 36300 + 63 = 36363, and 36363 + 59 = 36422.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        36363,
                        59,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control96() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 415 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 415 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                      ";
            
            #line default
            
            #line hidden
            
            #line 36422 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        36422,
                        56,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control97() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 416 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 416 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "                                            \r\n                                 " +
                "               ";
            
            #line default
            
            #line hidden
            
            #line 36511 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        36511,
                        98,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Template build method for UpdatePanel3. It adds seventeen children in markup order,
        /// including the selected grid, its select-all checkbox and hidden field, btnSelectTest,
        /// the details div, btnTemp and HiddenFieldSelAcode. Because the hidden field and
        /// btnSelectTest share this panel, a refresh of the panel re-renders both.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control55(System.Web.UI.Control __ctrl) {
            
            #line 333 "..\..\SampleLogin\MultiAnalysis.aspx"
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control56();
            System.Web.UI.IParserAccessor __parser =  ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);

            Infragistics.Web.UI.GridControls.WebDataGrid __ctrl2 = this.__BuildControlSelectTestGridView();
            __parser.AddParsedSubObject(__ctrl2);

            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control82();
            __parser.AddParsedSubObject(__ctrl3);

            System.Web.UI.WebControls.CheckBox __ctrl4 = this.__BuildControlchkSelectAll();
            __parser.AddParsedSubObject(__ctrl4);

            System.Web.UI.LiteralControl __ctrl5 = this.__BuildControl__control83();
            __parser.AddParsedSubObject(__ctrl5);

            System.Web.UI.WebControls.HiddenField __ctrl6 = this.__BuildControlSelectTestChkVal();
            __parser.AddParsedSubObject(__ctrl6);

            System.Web.UI.LiteralControl __ctrl7 = this.__BuildControl__control84();
            __parser.AddParsedSubObject(__ctrl7);

            System.Web.UI.WebControls.Button __ctrl8 = this.__BuildControlbtnSelectTest();
            __parser.AddParsedSubObject(__ctrl8);

            System.Web.UI.LiteralControl __ctrl9 = this.__BuildControl__control85();
            __parser.AddParsedSubObject(__ctrl9);

            System.Web.UI.LiteralControl __ctrl10 = this.__BuildControl__control86();
            __parser.AddParsedSubObject(__ctrl10);

            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl11 = this.__BuildControlAnlDetailsGridViewDiv();
            __parser.AddParsedSubObject(__ctrl11);

            System.Web.UI.LiteralControl __ctrl12 = this.__BuildControl__control94();
            __parser.AddParsedSubObject(__ctrl12);

            System.Web.UI.WebControls.Button __ctrl13 = this.__BuildControlbtnTemp();
            __parser.AddParsedSubObject(__ctrl13);

            System.Web.UI.LiteralControl __ctrl14 = this.__BuildControl__control95();
            __parser.AddParsedSubObject(__ctrl14);

            System.Web.UI.WebControls.HiddenField __ctrl15 = this.__BuildControlHiddenFieldSelAcode();
            __parser.AddParsedSubObject(__ctrl15);

            System.Web.UI.LiteralControl __ctrl16 = this.__BuildControl__control96();
            __parser.AddParsedSubObject(__ctrl16);

            System.Web.UI.LiteralControl __ctrl17 = this.__BuildControl__control97();
            __parser.AddParsedSubObject(__ctrl17);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanel3() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            // Builds UpdatePanel3 around the selected-tests side of the page.
            this.UpdatePanel3 = @__ctrl;
            
            #line 332 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 332 "..\..\SampleLogin\MultiAnalysis.aspx"
            // As with UpdatePanel2, the fields for the controls inside are assigned only when this
            // template is instantiated.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control55));
            
            #line default
            
            #line hidden
            
            #line 332 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "UpdatePanel3";
            
            #line default
            
            #line hidden
            
            #line 28957 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 28957 + 7790 = 36747, where __BuildControl__control98 starts.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        28957,
                        7790,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control98() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 419 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 419 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Text = "\r\n                                                \r\n                       " +
                "                         ";
            
            #line default
            
            #line hidden
            
            #line 36747 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        36747,
                        100,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control99() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 421 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 421 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Closes the grid-side tables and opens the bottom row that holds the Save and Close
            // buttons.
            @__ctrl.Text = "\r\n                                            </td>                          " +
                "                \r\n                                        </tr>                     " +
                "                  \r\n                                    </table>\r\n                 " +
                "                   \r\n                                </td>\r\n                         " +
                "       </tr>\r\n                        </table>\r\n                    </td>\r\n           " +
                "     </tr>\r\n                <tr>\r\n                    <td align=\"right\">\r\n        " +
                "                <table style=\"width: 100%\" border=\"0\">\r\n                            " +
                "<tr>\r\n                                <td align=\"center\">\r\n                        " +
                "            <table>\r\n                                        <tr>\r\n                   " +
                "                         <td align=\"left\">\r\n                                        " +
                "        ";
            
            #line default
            
            #line hidden
            
            #line 48022 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        48022,
                        838,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnSave() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // Builds the Save image button and stores it in btnSave.
            this.btnSave = @__ctrl;
            
            #line 430 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 430 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 430 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "btnSave";
            
            #line default
            
            #line hidden
            
            #line 430 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Nothing renders while Visible is false, and no Click handler is attached in this
            // method.
            @__ctrl.Visible = false;
            
            #line default
            
            #line hidden
            
            #line 430 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Save");
            
            #line default
            
            #line hidden
            
            #line 430 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("89px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 430 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("32px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 430 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            
            #line default
            
            #line hidden
            
            #line 48860 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 48022 + 838 = 48860, and 48860 + 177 = 49037.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        48860,
                        177,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control100() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 431 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 431 "..\..\SampleLogin\MultiAnalysis.aspx"
            // A 5-pixel spacer cell between the Save and Close buttons.
            @__ctrl.Text = "\r\n                                            </td>\r\n                         " +
                "   <td style=\"width: 5px\">\r\n                                            </td>\r" +
                "\n                                            <td align=\"left\">\r\n                   " +
                "                             ";
            
            #line default
            
            #line hidden
            
            #line 49037 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        49037,
                        284,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnOk() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // Builds btnOk, shown with the alt text "Close", and stores it in btnOk.
            this.btnOk = @__ctrl;
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            
            #line default
            
            #line hidden
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "btnOk";
            
            #line default
            
            #line hidden
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Runs ChangeOccur() in the browser before posting, like the move buttons.
            @__ctrl.OnClientClick = "ChangeOccur();";
            
            #line default
            
            #line hidden
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Posts back without running page validators.
            @__ctrl.CausesValidation = false;
            
            #line default
            
            #line hidden
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Close");
            
            #line default
            
            #line hidden
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("89px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("32px", global::System.Globalization.CultureInfo.InvariantCulture);
            
            #line default
            
            #line hidden
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            
            #line default
            
            #line hidden
            
            #line 432 "..\..\SampleLogin\MultiAnalysis.aspx"
             // Runs btnOk_Click with the click coordinates.
             @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnOk_Click);
            
            #line default
            
            #line hidden
            
            #line 49321 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 49037 + 284 = 49321, and 49321 + 238 = 49559.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        49321,
                        238,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control101() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 433 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.TemplateControl = this;

            #line default
            
            #line hidden
            
            #line 433 "..\..\SampleLogin\MultiAnalysis.aspx"
            // Closes the bottom row and the outermost layout table opened in
            // __BuildControl__control12.
            @__ctrl.Text = "\r\n                                            </td>\r\n                     " +
                "   </tr>\r\n                                    </table>\r\n                         " +
                "       </td>\r\n                            </tr>\r\n                        </table" +
                ">\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n       " +
                " ";
            
            #line default
            
            #line hidden
            
            #line 49559 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 49559 + 334 = 49893. UpdatePanel1's span ends at 49935, 42 characters later.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        49559,
                        334,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Template build method for UpdatePanel1, the page's main content. It adds 29 children in
        /// markup order: the progress indicator, the code entry box with its hidden button and
        /// extender, UpdatePanel2, the move buttons, the labels, UpdatePanel3, and the Save and
        /// Close buttons. UpdatePanel2 and UpdatePanel3 are nested inside this content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control9(System.Web.UI.Control __ctrl) {
            
            #line 56 "..\..\SampleLogin\MultiAnalysis.aspx"
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control10();
            System.Web.UI.IParserAccessor __parser =  ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);

            AjaxProgressControl.ModalUpdateProgress __ctrl2 = this.__BuildControlModalUpdateProgress1();
            __parser.AddParsedSubObject(__ctrl2);

            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control12();
            __parser.AddParsedSubObject(__ctrl3);

            System.Web.UI.WebControls.Label __ctrl4 = this.__BuildControlAvailTestsLabel();
            __parser.AddParsedSubObject(__ctrl4);

            System.Web.UI.LiteralControl __ctrl5 = this.__BuildControl__control13();
            __parser.AddParsedSubObject(__ctrl5);

            System.Web.UI.WebControls.TextBox __ctrl6 = this.__BuildControlTxtACode();
            __parser.AddParsedSubObject(__ctrl6);

            System.Web.UI.LiteralControl __ctrl7 = this.__BuildControl__control14();
            __parser.AddParsedSubObject(__ctrl7);

            System.Web.UI.WebControls.Button __ctrl8 = this.__BuildControlbtnAcode();
            __parser.AddParsedSubObject(__ctrl8);

            System.Web.UI.LiteralControl __ctrl9 = this.__BuildControl__control15();
            __parser.AddParsedSubObject(__ctrl9);

            AjaxControlToolkit.AutoCompleteExtender __ctrl10 = this.__BuildControlACodeAutoCompleteEx();
            __parser.AddParsedSubObject(__ctrl10);

            System.Web.UI.LiteralControl __ctrl11 = this.__BuildControl__control16();
            __parser.AddParsedSubObject(__ctrl11);

            System.Web.UI.UpdatePanel __ctrl12 = this.__BuildControlUpdatePanel2();
            __parser.AddParsedSubObject(__ctrl12);

            System.Web.UI.LiteralControl __ctrl13 = this.__BuildControl__control48();
            __parser.AddParsedSubObject(__ctrl13);

            System.Web.UI.WebControls.ImageButton __ctrl14 = this.__BuildControlAddButton();
            __parser.AddParsedSubObject(__ctrl14);

            System.Web.UI.LiteralControl __ctrl15 = this.__BuildControl__control49();
            __parser.AddParsedSubObject(__ctrl15);

            System.Web.UI.WebControls.ImageButton __ctrl16 = this.__BuildControlRemoveButton();
            __parser.AddParsedSubObject(__ctrl16);

            System.Web.UI.LiteralControl __ctrl17 = this.__BuildControl__control50();
            __parser.AddParsedSubObject(__ctrl17);

            System.Web.UI.LiteralControl __ctrl18 = this.__BuildControl__control51();
            __parser.AddParsedSubObject(__ctrl18);

            System.Web.UI.WebControls.Label __ctrl19 = this.__BuildControlLabel2();
            __parser.AddParsedSubObject(__ctrl19);

            System.Web.UI.LiteralControl __ctrl20 = this.__BuildControl__control53();
            __parser.AddParsedSubObject(__ctrl20);

            System.Web.UI.WebControls.Label __ctrl21 = this.__BuildControlLabel3();
            __parser.AddParsedSubObject(__ctrl21);

            System.Web.UI.LiteralControl __ctrl22 = this.__BuildControl__control54();
            __parser.AddParsedSubObject(__ctrl22);

            System.Web.UI.UpdatePanel __ctrl23 = this.__BuildControlUpdatePanel3();
            __parser.AddParsedSubObject(__ctrl23);

            System.Web.UI.LiteralControl __ctrl24 = this.__BuildControl__control98();
            __parser.AddParsedSubObject(__ctrl24);

            System.Web.UI.LiteralControl __ctrl25 = this.__BuildControl__control99();
            __parser.AddParsedSubObject(__ctrl25);

            System.Web.UI.WebControls.ImageButton __ctrl26 = this.__BuildControlbtnSave();
            __parser.AddParsedSubObject(__ctrl26);

            System.Web.UI.LiteralControl __ctrl27 = this.__BuildControl__control100();
            __parser.AddParsedSubObject(__ctrl27);

            System.Web.UI.WebControls.ImageButton __ctrl28 = this.__BuildControlbtnOk();
            __parser.AddParsedSubObject(__ctrl28);

            System.Web.UI.LiteralControl __ctrl29 = this.__BuildControl__control101();
            __parser.AddParsedSubObject(__ctrl29);
            
            #line default
            
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            // Builds UpdatePanel1, the only panel added directly to the form. It does not set
            // TemplateControl because the page's own tree build creates it, not a template.
            this.UpdatePanel1 = @__ctrl;
            
            #line 34 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The content template holds everything built by __BuildControl__control9; none of it
            // exists until the panel instantiates the template.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control9));
            
            #line default
            
            #line hidden
            
            #line 34 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "UpdatePanel1";
            
            #line default
            
            #line hidden
            
            #line 12522 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 12522 + 37413 = 49935. The panel covers almost the whole form, leaving only the
            // script manager and the script tag before it.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        12522,
                        37413,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control102() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 439 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Trailing whitespace, the form's last child.
            @__ctrl.Text = "\r\n    ";
            
            #line default
            
            #line hidden
            
            #line 49935 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // 49935 + 6 = 49941. The form's span ends at 49948, and the last 7 characters are its
            // closing tag.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        49935,
                        6,
                        true});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Builds the form and stores it in form1.
            this.form1 = @__ctrl;
            
            #line 11 "..\..\SampleLogin\MultiAnalysis.aspx"
            @__ctrl.ID = "form1";
            
            #line default
            
            #line hidden
            
            #line 12 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Five children in order: whitespace, ScriptManager1, the script tag literal,
            // UpdatePanel1, and whitespace. ScriptManager1 comes before UpdatePanel1.
            System.Web.UI.LiteralControl __ctrl1 = this.__BuildControl__control7();
            System.Web.UI.IParserAccessor __parser =  ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);

            System.Web.UI.ScriptManager __ctrl2 = this.__BuildControlScriptManager1();
            __parser.AddParsedSubObject(__ctrl2);

            System.Web.UI.LiteralControl __ctrl3 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__ctrl3);

            System.Web.UI.UpdatePanel __ctrl4 = this.__BuildControlUpdatePanel1();
            __parser.AddParsedSubObject(__ctrl4);

            System.Web.UI.LiteralControl __ctrl5 = this.__BuildControl__control102();
            __parser.AddParsedSubObject(__ctrl5);
            
            #line default
            
            #line hidden
            
            #line 12196 "C:\OSDev\PrileTor\Main\LWWebTop\SampleLogin\MultiAnalysis.aspx"
            // The form spans 12196 to 49948 (12196 + 37752). The render method's script text ends
            // at 12196, and its closing text starts at 49948.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        "~/SampleLogin/MultiAnalysis.aspx",
                        12196,
                        37752,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(samplelogin_multianalysis_aspx __ctrl) {
            
            #line 1 "..\..\SampleLogin\MultiAnalysis.aspx"
            // The page directive settings are applied to the page object first, before the culture
            // step and before any child control exists.
            __ctrl.EnableEventValidation = false;
            
            #line default
            
            #line hidden
            
            #line 2 "..\..\SampleLogin\MultiAnalysis.aspx"
            __ctrl.EnableViewStateMac = true;
            
            #line default
            
            #line hidden
            
            #line 3 "..\..\SampleLogin\MultiAnalysis.aspx"
            __ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            
            #line default
            
            #line hidden
            
            #line 1 "..\..\SampleLogin\MultiAnalysis.aspx"
            // InitializeCulture runs before any child is built, so culture-dependent work done
            // while the children are created, and afterwards, sees the culture it sets.
            this.InitializeCulture();
            
            #line default
            
            #line hidden
            
            #line 4 "..\..\SampleLogin\MultiAnalysis.aspx"

            // Head1 is added first and form1 second. __Render__control1 renders them as
            // Controls[0] and Controls[1], so this order must not change.
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControlHead1();
            System.Web.UI.IParserAccessor __parser =  ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);

            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl2);
            
            #line default
            
            #line hidden
            // With a render delegate set, the page's output comes from __Render__control1. That
            // method writes the text between and around the two children itself, so the page needs
            // no literal controls of its own.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Renders the whole page: the doctype and html tag, Head1, a long static block with a
        /// client script into which five controls' ClientIDs are spliced, form1, and the closing
        /// tags. It reads fields set inside the UpdatePanel templates, so those templates must be
        /// instantiated before rendering or those reads find null.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        539,
                        170,
                        true});
            // Traced at 539 for 170 characters, ending at 709 where the head starts. In this
            // method, text of 255 characters or fewer is written inline, and longer text comes
            // from the string resource.
            __w.Write("\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            
            #line default
            
            #line hidden
            
            #line 1 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Controls[0] is Head1, added first by __BuildControlTree.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        1021,
                        8038,
                        true});
            // Resource bytes 880 to 8918 (880 + 8038), right after the 880 bytes used by the
            // progress template. The trace runs from 1021, where the head ended, to 9059.
            this.WriteUTF8ResourceString(@__w, 880, 8038, true);
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        9059,
                        29,
                        false});
            // Splices btnSelectAvail's client id into the script. The button is built inside
            // UpdatePanel2's template.
            __w.Write(btnSelectAvail.ClientID);
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        9088,
                        838,
                        true});
            // Resource bytes 8918 to 9756 (8918 + 838). The trace covers 9088 to 9926.
            this.WriteUTF8ResourceString(@__w, 8918, 838, true);
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        9926,
                        34,
                        false});
            // HiddenFieldSelAcode's client id completes a getElementById call. The text written
            // next begins by closing that call's quote and parenthesis.
            __w.Write(HiddenFieldSelAcode.ClientID);
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        9960,
                        112,
                        true});
            // The script stores acode in that hidden field, then looks up btnSelectTest's element.
            // The script variable is called btnTemp but holds btnSelectTest, not the server button
            // btnTemp.
            __w.Write("\');\r\n                    HiddenField.value = acode;\r\n                    var" +
                    " btnTemp = document.getElementById(\'");
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        10072,
                        28,
                        false});
            // btnSelectTest's client id, which the script uses to find the button it clicks.
            __w.Write(btnSelectTest.ClientID);
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        10100,
                        255,
                        true});
            // If the element is found, the script clicks it and posts back through
            // btnSelectTest_Click, with the code already in the hidden field. A new function,
            // DisplayStudyGroupDetails(acode), then begins by looking up the details div.
            __w.Write("\');\r\n                    if (btnTemp != null)\r\n                        btnTemp." +
                    "click();\r\n                }\r\n            }\r\n        }\r\n    }\r\n\r\n    fu" +
                    "nction DisplayStudyGroupDetails(acode) {\r\n        var studyGroupDetailsGridDiv " +
                    "= document.getElementById(\'");
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        10355,
                        36,
                        false});
            // AnlDetailsGridViewDiv's client id, so the function can reach the hidden div that
            // holds AnlDetailsGridView.
            __w.Write(AnlDetailsGridViewDiv.ClientID);
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        10391,
                        64,
                        true});
            // The next lookup in the script fetches the selected-tests grid by id.
            __w.Write("\');\r\n        var selectedAnaysisGrid = document.getElementById(\'");
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        10455,
                        33,
                        false});
            // SelectTestGridView's client id; the grid is built inside UpdatePanel3's template.
            __w.Write(SelectTestGridView.ClientID);
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});

            #line default

            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        10488,
                        1708,
                        true});
            // Final resource slice, bytes 9756 to 11464 (9756 + 1708). Its trace ends at 12196,
            // where the form begins.
            this.WriteUTF8ResourceString(@__w, 9756, 1708, true);
            
            #line default
            
            #line hidden
            
            #line 331 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Controls[1] is form1. All of the form's content, including the elements the script
            // looks up, is rendered here.
            parameterContainer.Controls[1].RenderControl(__w);
            
            #line 443 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/SampleLogin/MultiAnalysis.aspx",
                        49948,
                        20,
                        true});
            // Closes the body and html elements. The trace starts at 49948, where the form's span
            // ended.
            __w.Write("\r\n</body>\r\n</html>\r\n");
            
            #line default
            
            #line hidden
            
            #line 443 "..\..\SampleLogin\MultiAnalysis.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Called before the page life cycle begins. It runs the base setup, then sets the string
        /// resource pointer, then builds the control tree, then adds the file dependencies. The
        /// pointer is in place before anything renders, so both render methods can read the
        /// resource.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 means the resource offsets used in the render methods count from the start
            // of the shared block.
            this.SetStringResourcePointer(global::ASP.samplelogin_multianalysis_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.samplelogin_multianalysis_aspx.__fileDependencies);
        }
        
        /// <summary>
        ///GetTypeHashCode method.
        ///</summary>
        /// <returns>An Integer.</returns>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same constant for every instance and request. ASP.NET folds the page's
            // type hash into its view state validation.
            return -1089921382;
        }
        
        /// <summary>
        ///ProcessRequest method.
        ///</summary>
        /// <param name="context">An HttpContext.</param>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // The IHttpHandler entry point for each request. It adds nothing of its own and runs
            // the base page pipeline, which calls FrameworkInitialize and then the page life
            // cycle.
            base.ProcessRequest(context);
        }
        #endregion
    }
}

#pragma warning restore 1591
