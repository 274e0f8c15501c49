/*
 * Serves a report viewer page. The page class inherits the SampleLogin_Reports_MenuRptViewer
 * code-behind and uses the MasterPage.master layout. It fills the master's "head" placeholder with
 * a stylesheet and scripts, and its "ContentPlaceHolder3" placeholder with a full-size table that
 * wraps a CrystalReportViewer. The constructor builds the page's file dependency list once per
 * application domain in static fields and raises the script timeout. FrameworkInitialize then
 * builds the control tree and attaches those dependencies to each instance. Rendering and control
 * building call tracing helpers that are looked up by reflection when the type loads and are
 * skipped when they cannot be found, and a small factory class in a second namespace creates page
 * instances with a direct constructor call.
 */
namespace ASP {
    using System;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Net.Mail;
    using System.Net.Sockets;
    using System.Net.Security;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Hosting;
    using System.Web.Mail;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    using CrystalDecisions;
    using CrystalDecisions.CrystalReports;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.Web;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using LWPlatform;
    using LWBusinessLayer;

    
    #line 1 "..\..\Reports\MenuRptViewer.aspx"
    // The page class derives from the code-behind class, which supplies the CrystalReportViewer1
    // field and the CrystalReportViewer1_Unload handler used below. It also implements
    // IHttpHandler, so requests reach it through ProcessRequest.
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]

    
    #line default
    
    #line hidden
    public class reports_menurptviewer_aspx : global::SampleLogin_Reports_MenuRptViewer, System.Web.IHttpHandler {
        
        #region Fields and Constructors
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        /// <summary>
        /// Shared by every instance in the application domain. It is set by the first constructor
        /// call once __fileDependencies is filled, and later instances then skip rebuilding the
        /// dependency list.
        /// </summary>
        private static bool __initialized;

        
        #line default
        
        #line hidden
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        /// <summary>
        /// Holds the wrapped form of the twelve dependency paths built in the constructor.
        /// FrameworkInitialize attaches it to each instance, and the constructor always runs before
        /// that call, so the field is filled by then.
        /// </summary>
        private static object __fileDependencies;

        
        #line default
        
        #line hidden
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        /// <summary>
        /// Resolved once when the type loads. It stays null when the tracing helper type cannot be
        /// found, and then __PageInspector_BeginRenderTracing does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        
        #line default
        
        #line hidden
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        /// <summary>
        /// Same lookup as above for the closing tracing call; when it is null,
        /// __PageInspector_EndRenderTracing does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        
        #line default
        
        #line hidden
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        /// <summary>
        /// Same lookup for the call that attaches trace data to built controls; when it is null,
        /// __PageInspector_SetTraceData does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        
        #line default
        
        #line hidden
        [System.Diagnostics.DebuggerNonUserCode()]
        public reports_menurptviewer_aspx() {
            string[] dependencies;
            // Ties this instance to its markup file; ResolveUrl in __RenderContent1 resolves
            // app-relative paths from this location.
            this.AppRelativeVirtualPath = "~/Reports/MenuRptViewer.aspx";
            // Check-then-set on a static flag: only the first instance builds the list. The twelve
            // paths cover this page and the master page, each as markup and code, plus four user
            // controls, each as markup and code.
            if ((global::ASP.reports_menurptviewer_aspx.__initialized == false)) {
                dependencies = new string[12];
                dependencies[0] = "~/UserControls/HorizontalFooter.ascx.cs";
                dependencies[1] = "~/UserControls/HorizontalFooter.ascx";
                dependencies[2] = "~/UserControls/SessionMessageBox.ascx.cs";
                dependencies[3] = "~/MasterPage/MasterPage.master.cs";
                dependencies[4] = "~/Reports/MenuRptViewer.aspx";
                dependencies[5] = "~/UserControls/VerticalHeader.ascx";
                dependencies[6] = "~/UserControls/VerticalHeader.ascx.cs";
                dependencies[7] = "~/UserControls/HorizontalHeader.ascx.cs";
                dependencies[8] = "~/UserControls/SessionMessageBox.ascx";
                dependencies[9] = "~/MasterPage/MasterPage.master";
                dependencies[10] = "~/Reports/MenuRptViewer.aspx.cs";
                dependencies[11] = "~/UserControls/HorizontalHeader.ascx";
                // Converts the plain paths into the form AddWrappedFileDependencies accepts. It is
                // kept in a static field so each later instance reuses it rather than converting
                // again.
                global::ASP.reports_menurptviewer_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is raised only after the field above has been assigned, so a true flag
                // means the list is present.
                global::ASP.reports_menurptviewer_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 s gives report requests a limit
            // of roughly 347 days (30,000,000 / 86,400). It is set again for every new page
            // instance.
            this.Server.ScriptTimeout = 30000000;
        }
        #endregion
        
        #region Build Methods
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            // The head content is not built as child controls; SetRenderMethodDelegate makes the
            // placeholder call __RenderContent1 at render time to write it straight to the output.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        
        #line 5 "..\..\Reports\MenuRptViewer.aspx"
        /// <summary>
        /// Writes the head markup in four pieces whose order matters. First comes the stylesheet
        /// link, then an inline script that ends with an open src attribute, then the resolved
        /// script URL, and last the text that closes the attribute and the tag.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            // Each literal write is bracketed by Begin/End tracing calls. The path, numbers and
            // flag are passed through unchanged, and both calls are no-ops when the helper was not
            // found.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/Reports/MenuRptViewer.aspx",
                        444,
                        77,
                        true});
            
            #line default
            #line hidden
            
            #line 444 "..\..\Reports\MenuRptViewer.aspx"
            __w.Write("\r\n    <link href=\"../Css/LWCss.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n    ");

            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            
            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/Reports/MenuRptViewer.aspx",
                        609,
                        241,
                        true});
            
            #line default
            #line hidden
            
            #line 609 "..\..\Reports\MenuRptViewer.aspx"
            // Defines SetControlSize, which sets a PageName cookie through setTabCookie and then
            // calls setSizeMain; neither of those functions is defined here. The written text
            // deliberately stops inside an opened src attribute.
            __w.Write("\r\n    \r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n        function SetControlSiz" +
                    "e() {\r\n            setTabCookie(\"PageName\", \"MenuRptViewer\", \"\", \"/\");\r\n        " +
                    "    setSizeMain();\r\n        }\r\n    </script> \r\n    <script src=\'");

            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            
            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/Reports/MenuRptViewer.aspx",
                        850,
                        62,
                        false});
            
            #line default
            #line hidden
            
            #line 850 "..\..\Reports\MenuRptViewer.aspx"
            // ResolveUrl turns the app-relative path into a path the browser can request. For
            // example, with the application root at /LWWebTop it yields
            // /LWWebTop/crystalreportviewers13/js/crviewer/crv.js, which completes the src
            // attribute opened above.
            __w.Write(this.ResolveUrl("~/crystalreportviewers13/js/crviewer/crv.js"));

            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            
            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/LWWebTop/Reports/MenuRptViewer.aspx",
                        912,
                        38,
                        true});
            
            #line default
            #line hidden
            
            #line 912 "..\..\Reports\MenuRptViewer.aspx"
            // Closes the src attribute and the script element, so it must come after the URL
            // write.
            __w.Write("\' type=\"text/javascript\"></script>\r\n\r\n");

            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            
            #line default
            #line hidden
        }
        
        #line default
        
        #line hidden
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError set to false, Type.GetType returns null rather than throwing when
            // the assembly or type cannot be loaded. ignoreCase is false, so the name must match
            // exactly.
            Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType == null)) {
                // A null here ends up in all three static MethodInfo fields, which disables every
                // tracing wrapper.
                return null;
            }
            // GetMethod returns null when the type has no public method with this name, which
            // again leaves the matching wrapper inert.
            return helperType.GetMethod(helperName);
        }
        
        #line default
        
        #line hidden
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.reports_menurptviewer_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                // Invoked with a null target, so the helper is treated as a static method, and the
                // array elements become its arguments.
                global::ASP.reports_menurptviewer_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        #line default
        
        #line hidden
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.reports_menurptviewer_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.reports_menurptviewer_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        #line default
        
        #line hidden
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl = new System.Web.UI.LiteralControl();
            // Setting TemplateControl links the literal to this page as its owning template.
            __ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 15 "..\..\Reports\MenuRptViewer.aspx"
            // Opens the stylesheet link, the table and a 100% cell, but not their closing tags,
            // which __BuildControl__control3 supplies. The viewer added between the two literals
            // therefore renders inside the cell.
            __ctrl.Text = "\r\n    <link href=\"../Css/ReportViewer.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n    " +
                "<table border=\"0\" style=\"height: 100%; width: 100%; text-align: left; vertical" +
                "-align: top;\" \r\n        cellpadding=\"0\" cellspacing=\"0\">\r\n        <tr>\r\n        " +
                "    <td align=\"left\" style=\"width: 100%; height: 100%\">\r\n                ";

            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            // Attaches trace data to the literal; this is skipped when the helper was not found.
            __PageInspector_SetTraceData(new object[] {
                        __ctrl,
                        null,
                        1051,
                        315,
                        true});
            
            #line default
            #line hidden
            return __ctrl;
        }
        
        #line default
        
        #line hidden
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.reports_menurptviewer_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.reports_menurptviewer_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        #line default
        
        #line hidden
        [System.Diagnostics.DebuggerNonUserCode()]
        private CrystalDecisions.Web.CrystalReportViewer __BuildControlCrystalReportViewer1() {
            CrystalDecisions.Web.CrystalReportViewer __ctrl;
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl = new CrystalDecisions.Web.CrystalReportViewer();
            
            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            // The new viewer is stored in the CrystalReportViewer1 field before any property is
            // set, so the code-behind sees the same instance that this tree renders.
            this.CrystalReportViewer1 = __ctrl;
            
            #line default
            #line hidden
            __ctrl.TemplateControl = this;
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            // The skin is applied before the explicit settings below, so each value assigned
            // afterwards overrides the matching value from the theme skin.
            __ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 20 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.ID = "CrystalReportViewer1";
            
            #line default
            #line hidden
            
            #line 27 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.AutoDataBind = false;
            
            #line default
            #line hidden
            __ctrl.PrintMode = CrystalDecisions.Web.PrintMode.ActiveX;
            
            #line 20 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.CssClass = "ReportViewerCss";
            
            #line default
            #line hidden
            __ctrl.GroupTreeStyle.CssClass = "GTreeCss";
            
            #line 23 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.HasCrystalLogo = false;
            
            #line default
            #line hidden
            
            #line 23 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.DisplayPage = true;
            
            #line default
            #line hidden
            
            #line 23 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.BestFitPage = false;
            
            #line default
            #line hidden
            
            #line 23 "..\..\Reports\MenuRptViewer.aspx"
            // Unit.Parse("100%") yields a percentage unit. Together with the enclosing cell set to
            // 100% width and height, this lets the viewer fill the content area.
            __ctrl.Width = System.Web.UI.WebControls.Unit.Parse("100%");
            
            #line default
            #line hidden
            
            #line 23 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.Height = System.Web.UI.WebControls.Unit.Parse("100%");
            
            #line default
            #line hidden
            
            #line 23 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.HasRefreshButton = true;
            
            #line default
            #line hidden
            
            #line 505 "..\..\Reports\MenuRptViewer.aspx"
            // Hooks the code-behind's CrystalReportViewer1_Unload to the viewer's Unload event,
            // which the control raises at the end of its lifecycle for the request.
            __ctrl.Unload += new System.EventHandler(this.CrystalReportViewer1_Unload);
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            // Attaches trace data to the viewer; this is skipped when the helper was not found.
            __PageInspector_SetTraceData(new object[] {
                        __ctrl,
                        null,
                        1366,
                        364,
                        false});
            
            #line default
            #line hidden
            return __ctrl;
        }
        
        #line default
        
        #line hidden
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            System.Web.UI.LiteralControl __ctrl;
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl = new System.Web.UI.LiteralControl();
            __ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 60 "..\..\Reports\MenuRptViewer.aspx"
            // Closes the cell, row and table opened in __BuildControl__control2.
            __ctrl.Text = "\r\n            </td>\r\n        </tr>\r\n    </table>\r\n";

            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __PageInspector_SetTraceData(new object[] {
                        __ctrl,
                        null,
                        1730,
                        50,
                        true});
            
            #line default
            #line hidden
            return __ctrl;
        }
        
        #line default
        
        #line hidden
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            // The order of the AddParsedSubObject calls sets the render order: opening markup,
            // then the viewer, then the closing markup. Swapping any two would move the viewer
            // outside the table cell.
            @__ctrl1 = this.__BuildControl__control2();
            // Going through IParserAccessor adds each child the same way parsed markup would be
            // added to the placeholder.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(@__ctrl1);
            CrystalDecisions.Web.CrystalReportViewer @__ctrl2;
            @__ctrl2 = this.__BuildControlCrystalReportViewer1();
            __parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.__BuildControl__control3();
            __parser.AddParsedSubObject(@__ctrl3);
        }
        
        #line default
        
        #line hidden
        
        #line 1 "..\..\Reports\MenuRptViewer.aspx"
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(ASP.reports_menurptviewer_aspx __ctrl) {
            
            #line 2 "..\..\Reports\MenuRptViewer.aspx"
            // Assigned during FrameworkInitialize, which runs before PreInit; the runtime rejects
            // changes to MasterPageFile after PreInit.
            __ctrl.MasterPageFile = "~/MasterPage/MasterPage.master";
            #line default
            #line hidden
            
            #line 3 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.Title = "Report Viewer";
            
            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.EnableViewStateMac = true;
            
            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            __ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            
            #line default
            #line hidden
            
            #line 1 "..\..\Reports\MenuRptViewer.aspx"
            // InitializeCulture is a virtual Page hook the code-behind may override. It is called
            // here, before any content template is registered, so culture settings are in place
            // before those controls are built.
            __ctrl.InitializeCulture();
            
            #line default
            #line hidden
            
            #line 3 "..\..\Reports\MenuRptViewer.aspx"
            // "head" must match a ContentPlaceHolder ID in MasterPage.master. The builder is not
            // run here but later, when the master instantiates that placeholder.
            this.AddContentTemplate("head", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent1));
            
            #line default
            #line hidden
            
            #line 12 "..\..\Reports\MenuRptViewer.aspx"
            // Same rule as above: "ContentPlaceHolder3" must be a placeholder ID in the master.
            // __BuildControlContent2 runs when that placeholder is built.
            this.AddContentTemplate("ContentPlaceHolder3", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent2));
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            
            #line 61 "..\..\Reports\MenuRptViewer.aspx"
            // Only whitespace literals are added at the top level, because a page with a master
            // page may hold nothing else outside its content templates.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            
            #line default
            #line hidden
            
            #line 69 "..\..\Reports\MenuRptViewer.aspx"
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            
            #line default
            #line hidden
        }
        
        #line default
        
        #line hidden
        #endregion
        
        #region Framework Methods
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base setup runs first, then the control tree is built, then the dependencies are
            // attached. The static dependency field read here was already filled by the
            // constructor.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.reports_menurptviewer_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // A fixed value that ASP.NET uses as this page type's identity, for example when
            // checking view state.
            return 1372836189;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes the request straight to the base Page, which runs the whole page lifecycle,
            // including FrameworkInitialize.
            base.ProcessRequest(context);
        }
        #endregion
    }
}

namespace __ASP {
    using System;
    using System.Web;
    using System.Web.UI;

    
    #line 1 "..\..\Reports\MenuRptViewer.aspx"
    // Factory for this page, with a private constructor and one static creation method.
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]

    
    #line default
    
    #line hidden
    internal class FastObjectFactory_app_web_menurptviewer_aspx_dfa151d5 {
        [System.Diagnostics.DebuggerNonUserCode()]
        private FastObjectFactory_app_web_menurptviewer_aspx_dfa151d5() {
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private static object Create_ASP_reports_menurptviewer_aspx() {
            // Uses a direct constructor call, so each page created here runs the dependency setup
            // and timeout code in the page constructor.
            return new ASP.reports_menurptviewer_aspx();
        }
    }
}
