/*
 * Builds the page served at ~/ResultsEntry/SpecInfo.aspx as a fixed tree of controls: a head with
 * title, base target, two stylesheets and browser script, then a form holding a script manager, an
 * empty header label, a scrolling panel around an empty table, a hidden Save button and a Cancel
 * image button. The constructor records the page's two source paths once in static fields, and
 * FrameworkInitialize later builds the tree and registers those paths. Each builder method creates
 * one control, stores named controls in inherited fields, and nests children in document order.
 * Every built control is also passed to an optional tracing helper that is found by reflection and
 * skipped when absent.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    using System.Drawing.Drawing2D;
    using AjaxControlToolkit;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class resultsentry_specinfo_aspx : global::ResultsEntry_SpecInfo, global::System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Starts false and is set to true by the first constructor after it fills
        /// __fileDependencies, so later instances skip building the dependency list again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list built from the markup path and the code-behind path; it is
        /// shared by all instances and handed to AddWrappedFileDependencies in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public resultsentry_specinfo_aspx() {
            string[] dependencies;
            // Set on every instance, unlike the dependency list, which is built only once for the
            // type.
            this.AppRelativeVirtualPath = "~/ResultsEntry/SpecInfo.aspx";
            // Only the first instance gets here with the flag false; after that the stored list is
            // reused as is.
            if ((global::ASP.resultsentry_specinfo_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/ResultsEntry/SpecInfo.aspx";
                dependencies[1] = "~/ResultsEntry/SpecInfo.aspx.cs";
                // The two entries are the page's markup file and its code-behind file, in that
                // order.
                global::ASP.resultsentry_specinfo_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.resultsentry_specinfo_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30,000,000 / 86,400
            // ≈ 347.2) before the request is cut off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            // Emitted first in the page, so the doctype and the opening html tag come before the
            // head that __BuildControlTree adds next.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www." +
                        "w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3." +
                        "org/1999/xhtml\">\r\n");
            // Trace arguments: slot 0 is the control, slot 1 stays null, slots 2 and 3 hold two
            // integers passed as given, and slot 4 is true for every literal text control and
            // false for every server control in this tree.
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(110));
            __parameters[3] = ((int)(174));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up the tracing helper type by its full assembly-qualified name; with throwOnError
        /// false, GetType returns null when the type or assembly cannot be loaded, and this method
        /// then returns null, which turns tracing off.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visu" +
                    "alStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKey" +
                    "Token=b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                // GetMethod returns null when no public method of that name exists, which also
                // leaves tracing off.
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            // Every builder calls this unconditionally, so this null check is what makes tracing
            // optional; without it each build step would fail when the helper is missing.
            if ((__PageInspector_SetTraceDataMethod != null)) {
                // The target is null, so the helper is invoked as a static method; the parameters
                // array is passed through unchanged.
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Spec Info");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(329));
            __parameters[3] = ((int)(9));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            // Builds the head's title element; its only child is the literal from
            // __BuildControl__control4, so the title renders as "Spec Info".
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.LiteralControl @__control4;
            @__control4 = this.@__BuildControl__control4();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__control4);
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(322));
            __parameters[3] = ((int)(24));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            // A base target of _self keeps links and form posts in the current window.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\" />\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(346));
            __parameters[3] = ((int)(35));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The leading "~" is resolved against the application root when the link renders, so
            // the stylesheet path works from this subfolder.
            @__ctrl.Href = "~/Css/LWCss.css";
            @__ctrl.Attributes.Add("rel", "stylesheet");
            @__ctrl.Attributes.Add("type", "text/css");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(381));
            __parameters[3] = ((int)(64));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // Added after the first stylesheet, so where both sheets set the same property with
            // equal specificity, this sheet's rule applies.
            @__ctrl.Href = "~/Css/GalleVan.css";
            @__ctrl.Attributes.Add("rel", "stylesheet");
            @__ctrl.Attributes.Add("type", "text/css");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(451));
            __parameters[3] = ((int)(70));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            // Defines CloseWindow, which the Cancel button calls; two functions that swap an
            // image's src; and centreWindow, which the body's onload calls. For example, on a
            // 1920x1080 screen an 800x600 window moves to (1920/2-800/2, 1080/2-600/2) = (560,
            // 240); browsers without window.outerWidth leave the window where it is.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\" />\r\n<script language=\"javascript\" type=\"text/javascript" +
                        "\">\r\nfunction CloseWindow()\r\n    {\r\n        window.close();\r\n    }\r\n</script>\r\n" +
                        "\r\n<script language=\"javascript\" type=\"text/javascript\">\r\n    function Set" +
                        "OKImageOn(object) \r\n    {\r\n        object.src=\"../images/option_ok.gif\";\r\n   " +
                        " }\r\n    function SetOKImageOff(object)\r\n    {\r\n        object.src=\"../imag" +
                        "es/option_ok_hov.gif\";\r\n    }   \r\n    function centreWindow() \r\n    {\r\n      " +
                        "if(window.outerWidth) \r\n      {\r\n        window.moveTo(screen.width/2-window" +
                        ".outerWidth/2,screen.height/2-window.outerHeight/2);\r\n      }\r\n    }\r\n</scrip" +
                        "t>\r\n");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(521));
            __parameters[3] = ((int)(618));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The argument is the tag name the head control renders with.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            // Head1 is not declared in this class, so this assigns the field inherited from
            // ResultsEntry_SpecInfo, letting the page's own code reach the head.
            this.@Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__control3;
            @__control3 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Children are added in render order: title, base tag, the two stylesheets, then the
            // script block; reordering them changes the emitted HTML.
            @__parser.AddParsedSubObject(@__control3);
            System.Web.UI.LiteralControl @__control5;
            @__control5 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__control5);
            System.Web.UI.HtmlControls.HtmlLink @__control6;
            @__control6 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__control6);
            System.Web.UI.HtmlControls.HtmlLink @__control7;
            @__control7 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__control7);
            System.Web.UI.LiteralControl @__control8;
            @__control8 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__control8);
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(284));
            __parameters[3] = ((int)(862));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            // The body colour #eceded equals RGB (236, 237, 237), the same colour the table uses.
            // Returning false from oncontextmenu suppresses the browser's right-click menu, and
            // onload centres the window.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n\r\n<body style=\"background-color:#eceded\" oncontextmenu=\"return false\" " +
                        "onload=\"centreWindow()\">\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1146));
            __parameters[3] = ((int)(102));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1280));
            __parameters[3] = ((int)(6));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            // Stored in the inherited ScriptManager1 field so the page's code can reach it.
            this.@ScriptManager1 = @__ctrl;
            @__ctrl.ID = "ScriptManager1";
            // Makes the script manager emit culture data for client script and serve localized
            // script resources.
            @__ctrl.EnableScriptGlobalization = true;
            @__ctrl.EnableScriptLocalization = true;
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1286));
            __parameters[3] = ((int)(149));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            // Opens the div and center elements that the literal from __BuildControl__control18
            // closes after the Cancel button.
            @__ctrl = new System.Web.UI.LiteralControl(" \r\n   <div>\r\n     <center>\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1435));
            __parameters[3] = ((int)(32));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlSpecialInfoHeaderLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // Stored in the inherited field so the page's code can set the header text later.
            this.@SpecialInfoHeaderLabel = @__ctrl;
            // The style sheet skin is applied before the ID and Text are set, so values assigned
            // below take precedence over the skin's; the same order is used for the table, panel
            // and buttons.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SpecialInfoHeaderLabel";
            // Starts empty; nothing in this tree gives the label text.
            @__ctrl.Text = "";
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1467));
            __parameters[3] = ((int)(75));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1542));
            __parameters[3] = ((int)(6));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1613));
            __parameters[3] = ((int)(6));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Table @__BuildControlSpecInfoTable() {
            System.Web.UI.WebControls.Table @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Table();
            // Stored in the inherited SpecInfoTable field. The table is built with no rows, so it
            // renders empty unless rows are added to it later.
            this.@SpecInfoTable = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SpecInfoTable";
            System.Web.UI.WebControls.Unit that;
            // Fixed height of 260 pixels and full width of its container, with a 2-pixel gray
            // border.
            that = new System.Web.UI.WebControls.Unit(260, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = that;
            System.Web.UI.WebControls.Unit that_1;
            that_1 = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Width = that_1;
            System.Web.UI.WebControls.Unit that_2;
            that_2 = new System.Web.UI.WebControls.Unit(2, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.BorderWidth = that_2;
            Color that_3;
            that_3 = System.Drawing.Color.Gray;
            @__ctrl.BorderColor = that_3;
            @__ctrl.CssClass = "DefaultFont";
            Color that_4;
            // Matches the body's #eceded background, so the table blends with the page.
            that_4 = System.Drawing.Color.FromArgb(((int)(236)), ((int)(237)), ((int)(237)));
            @__ctrl.BackColor = that_4;
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1619));
            __parameters[3] = ((int)(182));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1801));
            __parameters[3] = ((int)(6));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlSpecInfoPanel() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            // Stored in the inherited SpecInfoPanel field.
            this.@SpecInfoPanel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SpecInfoPanel";
            // Auto shows scrollbars only when the table's content outgrows the panel.
            @__ctrl.ScrollBars = System.Web.UI.WebControls.ScrollBars.Auto;
            System.Web.UI.LiteralControl @__control13;
            @__control13 = this.@__BuildControl__control13();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__control13);
            System.Web.UI.WebControls.Table @__control14;
            @__control14 = this.@__BuildControlSpecInfoTable();
            // The table is the panel's only server control, placed between two whitespace
            // literals.
            @__parser.AddParsedSubObject(@__control14);
            System.Web.UI.LiteralControl @__control15;
            @__control15 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__control15);
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1548));
            __parameters[3] = ((int)(271));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            // Opens the paragraph that holds the Save and Cancel buttons.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    <p>\r\n      ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1819));
            __parameters[3] = ((int)(17));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlButtonStoreSpecInfo() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // Stored in the inherited ButtonStoreSpecInfo field so the page's code can show it.
            this.@ButtonStoreSpecInfo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ButtonStoreSpecInfo";
            @__ctrl.Text = "Save";
            System.Web.UI.WebControls.Unit that;
            that = new System.Web.UI.WebControls.Unit(93, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Width = that;
            // A control with Visible false is not rendered, so the Save button cannot be clicked,
            // and its Click cannot fire, until the page's code sets Visible to true.
            @__ctrl.Visible = false;
            // ButtonStoreSpecInfo_Click is not declared in this class, so the handler comes from
            // ResultsEntry_SpecInfo.
            @__ctrl.Click += new System.EventHandler(this.ButtonStoreSpecInfo_Click);
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1836));
            __parameters[3] = ((int)(167));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            // Non-breaking spaces put a fixed gap between the Save button and the Cancel button.
            @__ctrl = new System.Web.UI.LiteralControl(" &nbsp;&nbsp;&nbsp;\r\n                            &nbsp;&nbsp;&nbsp;" +
                        "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;\r\n                  " +
                        "              ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(2003));
            __parameters[3] = ((int)(155));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                                ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(2337));
            __parameters[3] = ((int)(34));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnCancel() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // Stored in the inherited btnCancel field.
            this.@btnCancel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancel";
            // Runs the CloseWindow script from the page head in the browser when the image is
            // clicked.
            @__ctrl.OnClientClick = "CloseWindow()";
            // Clicking Cancel skips page validation, so invalid input cannot block it.
            @__ctrl.CausesValidation = false;
            // The alt text is written as a raw attribute rather than through a control property.
            @__ctrl.Attributes.Add("alt", "Cancel");
            System.Web.UI.WebControls.Unit that;
            that = new System.Web.UI.WebControls.Unit(89, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Width = that;
            System.Web.UI.WebControls.Unit that_1;
            that_1 = new System.Web.UI.WebControls.Unit(32, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = that_1;
            // Also a raw attribute, rendered as border="0" on the image tag.
            @__ctrl.Attributes.Add("border", "0");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(2371));
            __parameters[3] = ((int)(168));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the center and div elements opened before the header label.
            @__ctrl = new System.Web.UI.LiteralControl(" \r\n        </center>\r\n    \r\n    </div>\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(2539));
            __parameters[3] = ((int)(44));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Stored in the inherited form1 field.
            this.@form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.LiteralControl @__control10;
            @__control10 = this.@__BuildControl__control10();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Form children are added in render order: script manager, header label, panel, Save
            // button, spacing, Cancel button, closing markup. The script manager comes first among
            // the server controls.
            @__parser.AddParsedSubObject(@__control10);
            System.Web.UI.ScriptManager @__control11;
            @__control11 = this.@__BuildControlScriptManager1();
            @__parser.AddParsedSubObject(@__control11);
            System.Web.UI.LiteralControl @__control12;
            @__control12 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__control12);
            System.Web.UI.WebControls.Label @__control13;
            @__control13 = this.@__BuildControlSpecialInfoHeaderLabel();
            @__parser.AddParsedSubObject(@__control13);
            System.Web.UI.LiteralControl @__control14;
            @__control14 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__control14);
            System.Web.UI.WebControls.Panel @__control15;
            @__control15 = this.@__BuildControlSpecInfoPanel();
            @__parser.AddParsedSubObject(@__control15);
            System.Web.UI.LiteralControl @__control16;
            @__control16 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__control16);
            System.Web.UI.WebControls.Button @__control17;
            @__control17 = this.@__BuildControlButtonStoreSpecInfo();
            @__parser.AddParsedSubObject(@__control17);
            System.Web.UI.LiteralControl @__control18;
            @__control18 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__control18);
            System.Web.UI.LiteralControl @__control19;
            @__control19 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__control19);
            System.Web.UI.WebControls.ImageButton @__control20;
            @__control20 = this.@__BuildControlbtnCancel();
            @__parser.AddParsedSubObject(@__control20);
            System.Web.UI.LiteralControl @__control21;
            @__control21 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__control21);
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(1248));
            __parameters[3] = ((int)(1342));
            __parameters[4] = ((bool)(false));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the body and html elements; it is the last child added to the page, so it
            // renders last.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n");
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = ((int)(2590));
            __parameters[3] = ((int)(20));
            __parameters[4] = ((bool)(true));
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(resultsentry_specinfo_aspx @__ctrl) {
            // Sets the page's view-state MAC check on, event validation off and view-state
            // encryption to never; these settings apply to every request for this page.
            @__ctrl.EnableViewStateMac = true;
            @__ctrl.EnableEventValidation = false;
            @__ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            // Called before any control is built, so a culture set in InitializeCulture is in
            // effect while the tree is created.
            this.InitializeCulture();
            System.Web.UI.LiteralControl @__control2;
            @__control2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Top-level children are added in document order: doctype and html start, head, body
            // start, form, closing tags.
            @__parser.AddParsedSubObject(@__control2);
            System.Web.UI.HtmlControls.HtmlHead @__control3;
            @__control3 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__control3);
            System.Web.UI.LiteralControl @__control4;
            @__control4 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__control4);
            System.Web.UI.HtmlControls.HtmlForm @__control5;
            @__control5 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__control5);
            System.Web.UI.LiteralControl @__control6;
            @__control6 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__control6);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base initialization runs first, then this page's own tree is built with the page
            // itself as the root.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // The constructor has already run by this point, so the static dependency list is
            // filled before it is registered here.
            this.AddWrappedFileDependencies(global::ASP.resultsentry_specinfo_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed value that is the same for every instance of this page type.
            return -250535621;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes the request straight to the base page, which runs the normal page life cycle.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Resolved once, when the class is first used and before any instance is constructed. It
        /// stays null when the tracing helper cannot be found, and every trace call is then
        /// skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
    }
}

#pragma warning restore 1591
