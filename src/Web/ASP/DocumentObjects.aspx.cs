/*
 * Builds the server control tree for a pop-up page that lists document objects in a scrollable
 * grid, then hands request processing to the inherited page class. FrameworkInitialize calls
 * __BuildControlTree, which calls one builder method per piece of markup in document order. Each
 * builder creates its control, sets properties, attaches its own children through
 * IParserAccessor.AddParsedSubObject, and returns the control to its parent builder. The static
 * fields __initialized and __fileDependencies are shared by every instance and filled by the first
 * constructor. The static trace method is looked up once by reflection, and every builder passes
 * its control to it. The constructor must run before FrameworkInitialize, which reads the
 * dependency object the constructor prepared.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// The page class derives from the code-behind class ResultsEntry_DocumentObjects, which holds
    /// the control fields and event handlers this class fills and wires. It implements
    /// IRequiresSessionState, so the request has read-write access to session state. It also serves
    /// requests directly as an IHttpHandler.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class resultsentry_documentobjects_aspx : global::ResultsEntry_DocumentObjects, global::System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// A static flag shared by all instances of the page. The first constructor sets it to true
        /// after it fills __fileDependencies, so later constructions skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the object returned by GetWrappedFileDependencies for the page markup and its
        /// code-behind path. Each FrameworkInitialize call registers it with the page through
        /// AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode]
        public resultsentry_documentobjects_aspx() {
            string[] dependencies;
            // Every instance reports the same app-relative path, because the value is a constant
            // and does not depend on the request URL.
            this.AppRelativeVirtualPath = "~/ResultsEntry/DocumentObjects.aspx";
            // Only the first construction builds the dependency list. After that, instances reuse
            // the static object.
            if ((global::ASP.resultsentry_documentobjects_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/ResultsEntry/DocumentObjects.aspx";
                dependencies[1] = "~/ResultsEntry/DocumentObjects.aspx.cs";
                // The two app-relative paths are wrapped once here. The resulting object is what
                // FrameworkInitialize later passes back to the page.
                global::ASP.resultsentry_documentobjects_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.resultsentry_documentobjects_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 seconds is about 347 days. The
            // value is set on every construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Returns the first child of the page: a literal with the XHTML doctype and the opening
        /// html tag. The head control is added after it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.o" +
                    "rg/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/x" +
                    "html\">\r\n");
            
            #line 5 "..\..\ResultsEntry\DocumentObjects.aspx"
            // Every builder makes a call of this shape: the control, null, two integers and a
            // flag. The flag is true in each builder that makes a LiteralControl and false in each
            // builder that makes another control type. The call does nothing when the trace helper
            // could not be loaded.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        128,
                        172,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Resolves a static method by name on a helper type named by its assembly-qualified
        /// string. It returns null if that type can't be found.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType;
            // Because throwOnError is false, a missing assembly or type gives null rather than an
            // exception. The final false makes the type-name match case-sensitive.
            helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft." +
                    "VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Publi" +
                    "cKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                // GetMethod returns null when no public method has that name, so callers must
                // handle a null result on either path.
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards a parameter array to the reflected trace method. When that method was not
        /// found, the call is skipped, so pages run the same with or without the helper present.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.resultsentry_documentobjects_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                // A null target means the method is invoked as static. The object array becomes
                // its argument list, so its length must match that method's parameters.
                global::ASP.resultsentry_documentobjects_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Returns the text node "Objects", which becomes the only child of the page title.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Objects");
            
            #line 64 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        334,
                        7,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the HtmlTitle and puts the "Objects" literal inside it. That literal is what the
        /// browser shows as the window title.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control5();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Adding the literal through the parser interface is what makes it the title's
            // content. A text property is not set here.
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line 64 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        327,
                        22,
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns the literal that contains the base element with target _self, so links and forms
        /// on the page open in the same window.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\"/>\r\n    ");
            
            #line 65 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        349,
                        34,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the first stylesheet link in the head. It is added before the second link, so
        /// rules in the second stylesheet win when both match with equal specificity.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            
            #line 65 "..\..\ResultsEntry\DocumentObjects.aspx"
            // The tilde path is resolved against the application root when the link renders, so it
            // works at any depth of folders.
            @__ctrl.Href = "~/Css/LWCss.css";
            
            #line default
            #line hidden
            
            #line 65 "..\..\ResultsEntry\DocumentObjects.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line hidden
            
            #line 65 "..\..\ResultsEntry\DocumentObjects.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            
            #line default
            #line hidden
            
            #line 65 "..\..\ResultsEntry\DocumentObjects.aspx"
            // Trace registration happens after all attributes are set, so the control passed in is
            // already fully configured.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        383,
                        64,
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the second stylesheet link, pointing to a different CSS file. It uses the same
        /// rel and type attributes as the first link.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control8() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            
            #line 66 "..\..\ResultsEntry\DocumentObjects.aspx"
            // This path is also application-relative, so it resolves from the application root
            // just like the first link.
            @__ctrl.Href = "~/Css/GalleVan.css";
            
            #line default
            #line hidden
            
            #line 66 "..\..\ResultsEntry\DocumentObjects.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line hidden
            
            #line 66 "..\..\ResultsEntry\DocumentObjects.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            
            #line default
            #line hidden
            
            #line 66 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        453,
                        70,
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head element. Its children are the title, the base-target literal and the two
        /// stylesheet links, and they render in the order they are added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The string passed to the HtmlHead constructor is the tag name the element renders
            // with.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // All four children go through the same parser interface, and their add order fixes
            // their render order inside the head.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl4);
            
            #line 63 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        300,
                        232,
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns a large literal with inline JavaScript and jQuery script tags, ending with the
        /// opening body tag. CloseWindow passes the work to closeMe. The two image functions swap
        /// the close button between its hover image and its regular image. centreWindow moves the
        /// window to the centre of the screen. For example, with a screen width of 1920 and an
        /// outerWidth of 700, x is 960 − 350 = 610. It only does this when outerWidth is available.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n<script language=\"javascript\" type=\"text/javascript\">\r\n    function CloseW" +
                    "indow() {\r\n        //window.close();\r\n        closeMe();\r\n    }\r\n    function SetC" +
                    "LOSEImageOn(object) {\r\n        object.src = \"../images/Btn_close_hov.gif\";\r\n    }\r" +
                    "\n    function SetCLOSEImageOff(object) {\r\n        object.src = \"../images/Btn_close_Rg" +
                    "d.gif\";\r\n    }\r\n    function centreWindow() {\r\n        if (window.outerWidth) {\r\n    " +
                    "        window.moveTo(screen.width / 2 - window.outerWidth / 2, screen.height / 2 - w" +
                    "indow.outerHeight / 2);\r\n        }\r\n    }\r\n</script>\r\n<script src=\"../Scripts/JQuery" +
                    "/jquery.min.js\" type=\"text/javascript\"></script>\r\n<script src=\"../Scripts/JQuery/j" +
                    "query-ui.min.js\" type=\"text/javascript\"></script>\r\n\r\n<body>\r\n    ");
            
            #line 89 "..\..\ResultsEntry\DocumentObjects.aspx"
            // This literal sits between the head and the form, so the scripts load before any form
            // content is parsed.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        532,
                        727,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns the whitespace literal that opens the form's content, before the ScriptManager.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            
            #line 124 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1291,
                        6,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the ScriptManager. EnableScriptGlobalization and EnableScriptLocalization make
        /// client scripts use the current culture for formatting and use localized script resources
        /// where they exist.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            
            #line 125 "..\..\ResultsEntry\DocumentObjects.aspx"
            // The control is stored in the inherited field so the code-behind can reach it by that
            // name. The ID is set separately below.
            this.ScriptManager1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 125 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.ID = "ScriptManager1";
            
            #line default
            #line hidden
            
            #line 125 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.EnableScriptGlobalization = true;
            
            #line default
            #line hidden
            
            #line 125 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.EnableScriptLocalization = true;
            
            #line default
            #line hidden
            
            #line 125 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1297,
                        154,
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns the literal that loads PopupPage.js, opens the layout table and opens the first
        /// cell with the ObjectCss class. LblObj is placed in that cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    <script src=\"../Scripts/JQuery/PopupPage.js\" type=\"text/javascript\"></scr" +
                    "ipt>\r\n    <table>\r\n        <tr>\r\n            <td class=\"ObjectCss\" align=\"le" +
                    "ft\">\r\n                ");
            
            #line 135 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1451,
                        177,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the label shown in the top row of the table and stores it in the inherited LblObj
        /// field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.WebControls.Label @__BuildControlLblObj() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line 138 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.LblObj = @__ctrl;
            
            #line default
            #line hidden
            
            #line 139 "..\..\ResultsEntry\DocumentObjects.aspx"
            // The theme skin is applied before ID and Text are assigned. Because those later
            // assignments come after it, their values replace any the skin set for the same
            // properties.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 138 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.ID = "LblObj";
            
            #line default
            #line hidden
            
            #line 138 "..\..\ResultsEntry\DocumentObjects.aspx"
            // "Label" is the markup default. Any other text must be set by the inherited code
            // before the page renders.
            @__ctrl.Text = "Label";
            
            #line default
            #line hidden
            
            #line 138 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1628,
                        63,
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns the literal that closes the label row and opens a grey row whose top-aligned
        /// cell holds the scrolling panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr bgcolor=\"#dbdede\">\r\n        " +
                    "    <td valign=\"top\">\r\n                ");
            
            #line 140 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1691,
                        115,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns the whitespace literal placed inside the panel before the grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    ");
            
            #line 143 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1946,
                        22,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Each style builder below receives a style object the grid already owns and only sets its
        /// CSS class, so no new style instance is created or attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void @__BuildControl__control14(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 150 "..\..\ResultsEntry\DocumentObjects.aspx"
            // The class is applied to the grid footer row.
            @__ctrl.CssClass = "FooterStyleCss";
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// The class is applied to the grid's normal data rows. Alternating rows get their own
        /// class further down.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 152 "..\..\ResultsEntry\DocumentObjects.aspx"
            // Data rows use this CSS class. Odd-even shading comes from the separate
            // alternating-row style.
            @__ctrl.CssClass = "RowStyleCss";
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the one declared column: an image button headed "Objects". Clicking it posts back
        /// and raises the grid's RowCommand event with CommandName "SHOWOBJECTS".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.WebControls.ButtonField @__BuildControl__control17() {
            System.Web.UI.WebControls.ButtonField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ButtonField();
            
            #line 155 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.ButtonType = System.Web.UI.WebControls.ButtonType.Image;
            
            #line default
            #line hidden
            
            #line 155 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.HeaderText = "Objects";
            
            #line default
            #line hidden
            
            #line 155 "..\..\ResultsEntry\DocumentObjects.aspx"
            // ObjetsGridView_RowCommand receives this CommandName and can use it to tell this
            // button's clicks apart from other commands.
            @__ctrl.CommandName = "SHOWOBJECTS";
            
            #line default
            #line hidden
            
            #line 155 "..\..\ResultsEntry\DocumentObjects.aspx"
            // The image URL is relative to the page folder, not to the application root.
            @__ctrl.ImageUrl = "../Images/Icon_Attach.gif";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the grid's column collection. The button field is the only column declared here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void @__BuildControl__control16(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.ButtonField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control17();
            // AutoGenerateColumns keeps its default of true. Any columns generated from the bound
            // data appear after this declared button column.
            @__ctrl.Add(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCode]
        private void @__BuildControl__control18(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 159 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.CssClass = "PagerStyleCss";
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode]
        private void @__BuildControl__control19(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 161 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.CssClass = "SelectedRowStyleCss";
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode]
        private void @__BuildControl__control20(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 164 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.CssClass = "HeaderFreezDocObjStyleCss";
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode]
        private void @__BuildControl__control21(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 166 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.CssClass = "AlternatingRowStyleCss";
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the grid and stores it in the inherited ObjetsGridView field. It applies the skin
        /// and sets size, gridlines and CSS class. It then configures each row style and the
        /// column, and wires three handlers from the inherited class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.WebControls.GridView @__BuildControlObjetsGridView() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            
            #line 148 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.ObjetsGridView = @__ctrl;
            
            #line default
            #line hidden
            
            #line 149 "..\..\ResultsEntry\DocumentObjects.aspx"
            // As with the label, the skin is applied before the explicit settings, so the width,
            // gridlines and class below take priority over the skin.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 148 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.ID = "ObjetsGridView";
            
            #line default
            #line hidden
            
            #line 148 "..\..\ResultsEntry\DocumentObjects.aspx"
            // The width of 670 pixels matches the enclosing panel's width. A wider grid would only
            // add horizontal scrolling inside that panel.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(670D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 148 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.Vertical;
            
            #line default
            #line hidden
            
            #line 148 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.CssClass = "GridviewCss";
            
            #line default
            #line hidden
            
            #line 150 "..\..\ResultsEntry\DocumentObjects.aspx"
            // These calls receive the grid's own style objects through its properties, so the CSS
            // classes land directly on this grid.
            this.@__BuildControl__control14(@__ctrl.FooterStyle);
            
            #line default
            #line hidden
            
            #line 152 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.@__BuildControl__control15(@__ctrl.RowStyle);
            
            #line default
            #line hidden
            
            #line 153 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.@__BuildControl__control16(@__ctrl.Columns);
            
            #line default
            #line hidden
            
            #line 159 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.@__BuildControl__control18(@__ctrl.PagerStyle);
            
            #line default
            #line hidden
            
            #line 161 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.@__BuildControl__control19(@__ctrl.SelectedRowStyle);
            
            #line default
            #line hidden
            
            #line 164 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.@__BuildControl__control20(@__ctrl.HeaderStyle);
            
            #line default
            #line hidden
            
            #line 166 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.@__BuildControl__control21(@__ctrl.AlternatingRowStyle);
            
            #line default
            #line hidden
            
            #line 168 "..\..\ResultsEntry\DocumentObjects.aspx"
            // RowDataBound is raised once for each row as data is bound, so the inherited handler
            // runs once per row.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.ObjetsGridView_RowDataBound);
            
            #line default
            #line hidden
            
            #line 169 "..\..\ResultsEntry\DocumentObjects.aspx"
            // DataBinding is raised when the grid's DataBind starts, before any row is created.
            @__ctrl.DataBinding += new System.EventHandler(this.ObjetsGridView_DataBinding);
            
            #line default
            #line hidden
            
            #line 170 "..\..\ResultsEntry\DocumentObjects.aspx"
            // RowCommand handles the SHOWOBJECTS button clicks from the column declared above, on
            // postback.
            @__ctrl.RowCommand += new System.Web.UI.WebControls.GridViewCommandEventHandler(this.ObjetsGridView_RowCommand);
            
            #line default
            #line hidden
            
            #line 148 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1968,
                        1010,
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns the whitespace literal placed inside the panel after the grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                ");
            
            #line 172 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2978,
                        18,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the scrolling container for the grid and stores it in the inherited Panel1 field.
        /// It is 575 pixels high and 670 pixels wide with automatic scrollbars. A grid taller than
        /// 575 pixels scrolls inside it instead of stretching the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel1() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            
            #line 142 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.Panel1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 143 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 142 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.ID = "Panel1";
            
            #line default
            #line hidden
            
            #line 142 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.ScrollBars = System.Web.UI.WebControls.ScrollBars.Auto;
            
            #line default
            #line hidden
            
            #line 142 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(575D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 142 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(670D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 142 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.CssClass = "TestContent_GridScroll";
            
            #line default
            #line hidden
            // The panel's children are whitespace, the grid, then whitespace, so the grid is the
            // only server control inside it.
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control13();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.GridView @__ctrl2;
            @__ctrl2 = this.@__BuildControlObjetsGridView();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl3);
            
            #line 142 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1806,
                        1202,
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns the literal that closes the panel's cell and row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control23() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        ");
            
            #line 174 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        3008,
                        44,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns the literal that closes the layout table, the last content inside the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control24() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    </table>\r\n    ");
            
            #line 179 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        3418,
                        20,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server form and stores it in the inherited form1 field. Its children are
        /// added in order: whitespace, ScriptManager, table opening, label, row markup, panel, row
        /// closing and table closing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 122 "..\..\ResultsEntry\DocumentObjects.aspx"
            this.form1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 122 "..\..\ResultsEntry\DocumentObjects.aspx"
            @__ctrl.ID = "form1";
            
            #line default
            #line hidden
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control10();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.ScriptManager @__ctrl2;
            // The ScriptManager is the first server control in the form. The script features it
            // enables are therefore registered before any other control in the form.
            @__ctrl2 = this.@__BuildControlScriptManager1();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Label @__ctrl4;
            @__ctrl4 = this.@__BuildControlLblObj();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Panel @__ctrl6;
            @__ctrl6 = this.@__BuildControlPanel1();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.LiteralControl @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl8);
            
            #line 122 "..\..\ResultsEntry\DocumentObjects.aspx"
            // The form is registered for tracing only after all its children are attached.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1259,
                        2186,
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Returns the closing body and html tags, the last child of the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.LiteralControl @__BuildControl__control25() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n");
            
            #line 183 "..\..\ResultsEntry\DocumentObjects.aspx"
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        3445,
                        20,
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets page-level options, runs culture setup, then adds the five top-level children in
        /// document order: doctype literal, head, script literal, form and closing literal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void @__BuildControlTree(global::ASP.resultsentry_documentobjects_aspx @__ctrl) {
            // EnableViewStateMac adds a message authentication code to view state, so view state
            // altered on the client fails when the page loads it.
            @__ctrl.EnableViewStateMac = true;
            // With event validation off, posted values and postback arguments are not checked
            // against what the page rendered.
            @__ctrl.EnableEventValidation = false;
            // View state is sent unencrypted, regardless of whether any control requests
            // encryption.
            @__ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            // InitializeCulture runs before any control is created, so culture set in it applies
            // to the whole tree being built.
            this.InitializeCulture();
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
            @__ctrl4 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl5);
        }
        
        /// <summary>
        /// Runs the base initialization first, then builds the control tree, then registers the
        /// file dependencies. That dependency object comes from the constructor, so a constructed
        /// instance is assumed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.resultsentry_documentobjects_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetTypeHashCode() {
            // Returns a fixed constant and does not compute a hash at run time. The page framework
            // reads this value through the override.
            return 12858953;
        }
        
        /// <summary>
        /// Request handling is passed unchanged to the base page lifecycle. FrameworkInitialize and
        /// the page events run from there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// This static initializer runs once when the type is first used. It stays null when the
        /// helper is unavailable, which makes every trace call in the builders a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = global::ASP.resultsentry_documentobjects_aspx.@__PageInspector_LoadHelper("SetTraceData");
    }
}

namespace __ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// A factory class with a private constructor, so it can't be instantiated. Its one static
    /// method creates instances of the page.
    /// </summary>
    internal class FastObjectFactory_app_web_documentobjects_aspx_d1821a73 {
        
        private FastObjectFactory_app_web_documentobjects_aspx_d1821a73() {
        }
        
        /// <summary>
        /// Returns a new page instance. This runs the constructor, and on the first call it also
        /// fills the static dependency fields.
        /// </summary>
        private static object Create_ASP_resultsentry_documentobjects_aspx() {
            return new global::ASP.resultsentry_documentobjects_aspx();
        }
    }
}
