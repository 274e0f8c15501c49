/*
 * Builds the server-side control tree and static markup for an "Objects" page. The page has a head
 * with a title, two stylesheets and a script that centres the window, and a form holding a label
 * and a scrolling panel that wraps a one-column image-button grid. FrameworkInitialize calls
 * __BuildControlTree, which calls the per-control builders in markup order, and each builder
 * reports its control to an optional tracing helper resolved once by reflection. The first
 * constructor records the page's file dependencies in static fields, and every instance
 * re-registers them during initialization. The grid's row events are wired to handlers on the
 * inherited LWExpObjects base.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// webexplorer_lwexpobjects_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class webexplorer_lwexpobjects_aspx : global::LWExpObjects, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag so that only the first constructed instance builds the dependency list, and
        /// later instances reuse __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped form of the markup and code-behind paths, shared by all instances and handed to
        /// AddWrappedFileDependencies in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public webexplorer_lwexpobjects_aspx() {
            // The path is set before the dependency check so the page knows its own location,
            // ~/WebExplorer/, from which relative URLs such as ../Css/LWCss.css resolve to
            // ~/Css/LWCss.css.
            this.AppRelativeVirtualPath = "~/WebExplorer/LWExpObjects.aspx";
            if ((global::ASP.webexplorer_lwexpobjects_aspx.@__initialized == false)) {
                // Two entries: the page markup and its code-behind file.
                string[] fileDependencies = new string[2];
                fileDependencies[0] = "~/WebExplorer/LWExpObjects.aspx";
                fileDependencies[1] = "~/WebExplorer/LWExpObjects.aspx.cs";
                global::ASP.webexplorer_lwexpobjects_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                global::ASP.webexplorer_lwexpobjects_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 allows about 347 days
            // (30,000,000 / 86,400 ≈ 347.2) before the request is cut off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Opening doctype and html tag. The head element follows as a separate control, so
            // this literal is deliberately left unclosed.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http" +
                    "://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http" +
                    "://www.w3.org/1999/xhtml\">\r\n");
            global::System.Web.UI.LiteralControl @__ctrl1;
            // Five-slot argument array passed unchanged to the tracing helper: slot 0 holds the
            // control, slot 1 stays null, and slots 2 to 4 carry fixed values. Every builder below
            // fills it the same way.
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 120;
            parameters[3] = 174;
            parameters[4] = true;
            // Does nothing when the tracing helper could not be loaded, so page building never
            // depends on it.
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }

        /// <summary>
        /// Resolves the helper type by its assembly-qualified name with throwOnError and ignoreCase
        /// both false. If the assembly or type is absent, GetType returns null instead of throwing,
        /// and the method returns null.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Mi" +
                    "crosoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neut" +
                    "ral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                // GetMethod finds a public method by name and yields null if none exists.
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            // The cached MethodInfo is static, so it is invoked with a null target.
            if ((global::ASP.webexplorer_lwexpobjects_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.webexplorer_lwexpobjects_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control5() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // The text that appears inside the title element.
            @__ctrl = new global::System.Web.UI.LiteralControl("Objects");
            global::System.Web.UI.LiteralControl @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 328;
            parameters[3] = 7;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control4() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            // Children are attached through IParserAccessor.AddParsedSubObject, the same entry
            // point used when markup is parsed, so the literal becomes the title's content.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control5();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl2;
            object[] parameters = new object[5];
            @__ctrl2 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 321;
            parameters[3] = 22;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl2;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control6() {
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            // Relative to the page folder, ../Css/LWCss.css resolves from ~/WebExplorer/ to
            // ~/Css/LWCss.css.
            @__ctrl.Href = "../Css/LWCss.css";
            global::System.Web.UI.IAttributeAccessor @__attribAccessor;
            @__attribAccessor = ((global::System.Web.UI.IAttributeAccessor)(@__ctrl));
            // The rel and type values go through IAttributeAccessor and are rendered as plain
            // attributes on the link tag.
            @__attribAccessor.SetAttribute("rel", "stylesheet");
            @__attribAccessor.SetAttribute("type", "text/css");
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 350;
            parameters[3] = 65;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control7() {
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            // This link is added to the head after LWCss.css, so rules in GalleVan.css come later
            // in the cascade and win ties of equal specificity.
            @__ctrl.Href = "../Css/GalleVan.css";
            global::System.Web.UI.IAttributeAccessor @__attribAccessor;
            @__attribAccessor = ((global::System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attribAccessor.SetAttribute("rel", "stylesheet");
            @__attribAccessor.SetAttribute("type", "text/css");
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 421;
            parameters[3] = 71;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control8() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // centreWindow moves the window so that its centre sits at the screen centre. For
            // example, a screen 1920 wide and a window 700 wide give x = 960 − 350 = 610. It does
            // nothing when window.outerWidth is missing or zero.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n    function cen" +
                    "treWindow() \r\n    {\r\n      if(window.outerWidth) \r\n      {\r\n        window.mo" +
                    "veTo(screen.width/2-window.outerWidth/2,screen.height/2-window.outerHeight/2);" +
                    "\r\n      }\r\n    }\r\n    </script> \r\n");
            global::System.Web.UI.LiteralControl @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 492;
            parameters[3] = 266;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head's children are added in this order: title, LWCss.css, GalleVan.css, then
            // the script. Render order follows this order.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control4();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.LiteralControl @__ctrl4 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl5;
            object[] parameters = new object[5];
            @__ctrl5 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 294;
            parameters[3] = 471;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl5;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control9() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Opens the body, and its onload handler calls centreWindow, which is defined in the
            // head script.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n<body Style=\"background-color:#DDDDDD;color:Black\" onload=\"centreWindo" +
                    "w()\">\r\n    ");
            global::System.Web.UI.LiteralControl @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 765;
            parameters[3] = 83;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control10() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Opens the div, the table and the first cell. The label is inserted between this
            // literal and control11, so these literals only form valid HTML when they are rendered
            // together in that order.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n    <div>\r\n    <table>\r\n        <tr><td class=\"ObjectCss\" align=\"left\" > " +
                    "");
            global::System.Web.UI.LiteralControl @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 880;
            parameters[3] = 75;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLblObj() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            // The new label is stored in the inherited LblObj field, so page code can reach it by
            // that name.
            this.LblObj = @__ctrl;
            // The stylesheet skin is applied before ID and Text are set, so properties set here
            // override skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblObj";
            // "Label" is rendered unless other code replaces Text before rendering.
            @__ctrl.Text = "Label";
            global::System.Web.UI.WebControls.Label @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 955;
            parameters[3] = 63;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control11() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Closes the label's cell and row, then opens a second row whose top-aligned cell will
            // hold the scrolling panel.
            @__ctrl = new global::System.Web.UI.LiteralControl("</td></tr>\r\n        <tr bgcolor=\"#dbdede\">\r\n            <td valign=\"top" +
                    "\">\r\n                ");
            global::System.Web.UI.LiteralControl @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 1018;
            parameters[3] = 91;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control12() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Whitespace placed before the grid inside the panel.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n                ");
            global::System.Web.UI.LiteralControl @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 1228;
            parameters[3] = 18;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control13(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // This builder and the other void style builders change the grid's existing
            // TableItemStyle objects in place instead of creating new ones.
            @__ctrl.CssClass = "FooterStyleCss";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control14(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "RowStyleCss";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ButtonField @__BuildControl__control16() {
            global::System.Web.UI.WebControls.ButtonField @__ctrl;
            // An image ButtonField renders one clickable image per data row. A click posts back
            // and raises the grid's RowCommand with CommandName SHOWOBJECTS and the row index as
            // its argument.
            @__ctrl = new global::System.Web.UI.WebControls.ButtonField();
            @__ctrl.ButtonType = global::System.Web.UI.WebControls.ButtonType.Image;
            @__ctrl.HeaderText = "Objects";
            @__ctrl.CommandName = "SHOWOBJECTS";
            @__ctrl.ImageUrl = "../Images/Icon_Attach.gif";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control15(global::System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            // This is the grid's only declared column. Because AutoGenerateColumns is left at its
            // default of true, columns built from the bound data appear after it.
            global::System.Web.UI.WebControls.ButtonField @__ctrl1 = this.@__BuildControl__control16();
            @__ctrl.Add(@__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control17(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "PagerStyleCss";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "SelectedRowStyleCss";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control19(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "HeaderFreezDocObjStyleCss";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control20(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "AlternatingRowStyleCss";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView @__BuildControlObjetsGridView() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            // The grid is stored in the inherited ObjetsGridView field before it is configured, so
            // page code sees the same instance that renders.
            this.ObjetsGridView = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ObjetsGridView";
            // The grid is 630px wide inside a 670px panel, which leaves 40px, enough for the
            // panel's vertical scrollbar.
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(630D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.GridLines = global::System.Web.UI.WebControls.GridLines.Vertical;
            @__ctrl.CssClass = "GridviewCss";
            // Footer, row, column, pager, selected-row, header and alternating-row settings are
            // applied in turn through the helper builders.
            this.@__BuildControl__control13(@__ctrl.FooterStyle);
            this.@__BuildControl__control14(@__ctrl.RowStyle);
            this.@__BuildControl__control15(@__ctrl.Columns);
            this.@__BuildControl__control17(@__ctrl.PagerStyle);
            this.@__BuildControl__control18(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control19(@__ctrl.HeaderStyle);
            this.@__BuildControl__control20(@__ctrl.AlternatingRowStyle);
            // RowDataBound fires once per row during data binding, and RowCommand fires for the
            // SHOWOBJECTS button clicks. Both handlers live on the base class.
            @__ctrl.RowDataBound += new global::System.Web.UI.WebControls.GridViewRowEventHandler(this.ObjetsGridView_RowDataBound);
            @__ctrl.RowCommand += new global::System.Web.UI.WebControls.GridViewCommandEventHandler(this.ObjetsGridView_RowCommand);
            global::System.Web.UI.WebControls.GridView @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 1246;
            parameters[3] = 922;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control21() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n            ");
            global::System.Web.UI.LiteralControl @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 2168;
            parameters[3] = 14;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlPanel1() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.Panel1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Panel1";
            // With Auto scrollbars and a fixed 590px height, a grid taller than 590px scrolls
            // inside the panel instead of growing the page.
            @__ctrl.ScrollBars = global::System.Web.UI.WebControls.ScrollBars.Auto;
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(590D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(670D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CssClass = "TestContent_GridScroll";
            // The panel's children, in order, are whitespace, the grid, then whitespace.
            global::System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control12();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.GridView @__ctrl2 = this.@__BuildControlObjetsGridView();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.LiteralControl @__ctrl3 = this.@__BuildControl__control21();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.Panel @__ctrl4;
            object[] parameters = new object[5];
            @__ctrl4 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 1109;
            parameters[3] = 1085;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl4;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control22() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Closes the cell, row, table and div opened by control10 and control11.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n      </tr>\r\n    </table> \r\n   </div>\r\n ");
            global::System.Web.UI.LiteralControl @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 2194;
            parameters[3] = 57;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            // The label and the panel sit inside this server form. A GridView must render inside a
            // server form, and its button clicks post back through it.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // Order matters: table-opening literal, label, row-switch literal, panel, closing
            // literal. Reordering them would produce broken nesting.
            global::System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control10();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.Label @__ctrl2 = this.@__BuildControlLblObj();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.LiteralControl @__ctrl3 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.Panel @__ctrl4 = this.@__BuildControlPanel1();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.LiteralControl @__ctrl5 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl6;
            object[] parameters = new object[5];
            @__ctrl6 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 848;
            parameters[3] = 1410;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl6;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control23() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Closes the body and html tags opened by control9 and control2.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n");
            global::System.Web.UI.LiteralControl @__ctrl1;
            object[] parameters = new object[5];
            @__ctrl1 = @__ctrl;
            parameters[0] = @__ctrl;
            parameters[2] = 2258;
            parameters[3] = 20;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl1;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.webexplorer_lwexpobjects_aspx @__ctrl) {
            @__ctrl.Title = "Objects";
            @__ctrl.EnableViewStateMac = true;
            @__ctrl.EnableEventValidation = false;
            @__ctrl.ViewStateEncryptionMode = global::System.Web.UI.ViewStateEncryptionMode.Never;
            // Culture is initialized before any child control is built.
            @__ctrl.InitializeCulture();
            // Top-level order: doctype and html preamble, head, body-opening literal, form,
            // closing literal. Together they produce one complete document.
            global::System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control2();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.LiteralControl @__ctrl3 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl4 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.LiteralControl @__ctrl5 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl5);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base framework setup runs first. The control tree is then built onto this
            // instance, and the shared dependency list is registered last.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // The static list prepared by the first constructor is reused here for every instance.
            this.AddWrappedFileDependencies(global::ASP.webexplorer_lwexpobjects_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1426367613;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Delegates directly to the base page pipeline, which runs the page life cycle for
            // this request.
            base.ProcessRequest(context);
        }

        /// <summary>
        /// Resolved once, when the type's static fields initialize. A null result makes every
        /// __PageInspector_SetTraceData call a no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.webexplorer_lwexpobjects_aspx.__PageInspector_LoadHelper("SetTraceData");
    }
}

namespace __ASP {
    using System;
    
    
    /// <summary>
    /// FastObjectFactory_app_web_lwexpobjects_aspx_82c704cc class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    internal class FastObjectFactory_app_web_lwexpobjects_aspx_82c704cc {
        
        /// <summary>
        /// A private constructor, so the type is only reachable through its static method.
        /// </summary>
        private FastObjectFactory_app_web_lwexpobjects_aspx_82c704cc() {
        }
        
        /// <summary>
        /// Returns a new page instance on each call, running the constructor and its one-time
        /// dependency setup.
        /// </summary>
        private static object Create_ASP_webexplorer_lwexpobjects_aspx() {
            return new global::ASP.webexplorer_lwexpobjects_aspx();
        }
    }
}
#pragma warning restore 1591
