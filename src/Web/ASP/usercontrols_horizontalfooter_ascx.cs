/*
 * Builds a footer control that inherits UserControls_VerticalFooter and renders a one-row table of
 * three cells: a licence label, a database label, and a user-name label followed by a log-out
 * link. FrameworkInitialize calls __BuildControlTree, which calls one builder per piece in markup
 * order and appends each result through IParserAccessor, so the append order is the render order.
 * The builders that create labels or the link also store them in the inherited protected fields,
 * and the link builder wires its Click to the inherited handler. Each control builder hands its
 * control to __PageInspector_SetTraceData, which forwards to a tracing method looked up once by
 * reflection and does nothing when that lookup came back null.
 */
using System;

namespace ASP {
    
    
    /// <summary>
    /// Inherits the code-behind class, so LblLicensedto, LblDatabase, LblUserName, LinkLogout and
    /// LinkLogout_Click all resolve to members declared there rather than here.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class usercontrols_horizontalfooter_ascx : global::UserControls_VerticalFooter {
        
        /// <summary>
        /// Static, so it is shared by every instance; the first constructed instance sets it to
        /// true and it stays true for the life of the type.
        /// </summary>
        private static bool @__initialized;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public usercontrols_horizontalfooter_ascx() {
            // Sets the virtual path the control reports as its own, which relative lookups made
            // through the control such as ResolveUrl resolve against.
            this.AppRelativeVirtualPath = "~/UserControls/HorizontalFooter.ascx";
            if ((global::ASP.usercontrols_horizontalfooter_ascx.@__initialized == false)) {
                global::ASP.usercontrols_horizontalfooter_ascx.@__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n\r\n<link href=\"../Css/LWCss.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n\r\n<tabl" +
                    "e border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=\"100%\">\r\n      <tr>\r\n     " +
                    "      <td width=\"100%\">\r\n               <table width=\"100%\">\r\n                " +
                    "    <tr>\r\n                        <td class=\"UserHeaderCss\" align=\"left\" width=\"" +
                    "34%\">\r\n                            Licensed to: ");
            // Slot 0 carries the control; slot 1 stays null; slots 2 to 4 are passed through
            // unchanged to the tracing method.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 126;
            parameters[3] = 361;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Looks up a public method by name on an optional tracing helper type. Type.GetType with
        /// throwOnError false returns null when the type or its assembly cannot be loaded, so this
        /// returns null instead of throwing; GetMethod likewise returns null when no public method
        /// has that name.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType;
            helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        /// <summary>
        /// Calls the traced method as a static call (null target) with the array as its argument
        /// list; when the one-time lookup gave null, every builder runs with no tracing at all.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.usercontrols_horizontalfooter_ascx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.usercontrols_horizontalfooter_ascx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control3() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("PRILETOR Training");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 555;
            parameters[3] = 17;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLblLicensedto() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.LblLicensedto = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblLicensedto";
            @__ctrl.CssClass = "UserNameCss";
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // A Label with no other children takes a parsed LiteralControl as its Text, so the
            // literal above becomes the label's initial text.
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 487;
            parameters[3] = 97;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control4() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n                        </td>\r\n                        <td class=\"UserHe" +
                    "aderCss\" align=\"center\" width=\"33%\">\r\n                            Database: ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 584;
            parameters[3] = 150;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control5() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("PRILETOR_SQL");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 800;
            parameters[3] = 12;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLblDatabase() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.LblDatabase = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblDatabase";
            @__ctrl.CssClass = "UserNameCss";
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control5();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 734;
            parameters[3] = 90;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control6() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n                        </td>\r\n                        <td class=\"UserHe" +
                    "aderCss\" align=\"right\" width=\"33%\">\r\n                            User Name: ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 824;
            parameters[3] = 150;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control7() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("Admin.User");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1040;
            parameters[3] = 10;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLblUserName() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.LblUserName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblUserName";
            @__ctrl.CssClass = "UserNameCss";
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control7();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 974;
            parameters[3] = 88;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control8() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("&nbsp;&nbsp;\r\n                           |&nbsp;&nbsp;");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1062;
            parameters[3] = 54;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control9() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("Log out");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1211;
            parameters[3] = 7;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControlLinkLogout() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.LinkLogout = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LinkLogout";
            @__ctrl.CssClass = "LogOutCss";
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control9();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.Click += new System.EventHandler(LinkLogout_Click);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1116;
            parameters[3] = 119;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control10() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n                        </td>\r\n                    </tr>\r\n               </" +
                    "table>\r\n           </td>\r\n       </tr>\r\n  \r\n</table>\r\n ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1235;
            parameters[3] = 132;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.usercontrols_horizontalfooter_ascx @__ctrl) {
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControlLblLicensedto();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.Label @__ctrl4;
            @__ctrl4 = this.@__BuildControlLblDatabase();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControlLblUserName();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.LinkButton @__ctrl8;
            @__ctrl8 = this.@__BuildControlLinkLogout();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl9);
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            @__BuildControlTree(this);
        }

        /// <summary>
        /// Static field initializer: the reflection lookup runs once for the type before the first
        /// instance builds its tree, and every later trace call reuses that result, possibly null.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.usercontrols_horizontalfooter_ascx.__PageInspector_LoadHelper("SetTraceData");
    }
}
namespace __ASP {
    
    
    /// <summary>
    /// The private empty constructor keeps code outside the class from creating instances; its
    /// static method returns a new footer control on each call.
    /// </summary>
    internal class FastObjectFactory_app_web_horizontalfooter_ascx_6bb32623 {
        
        private FastObjectFactory_app_web_horizontalfooter_ascx_6bb32623() {
        }
        
        private static object Create_ASP_usercontrols_horizontalfooter_ascx() {
            global::ASP.usercontrols_horizontalfooter_ascx @__obj;
            @__obj = new global::ASP.usercontrols_horizontalfooter_ascx();
            return @__obj;
        }
    }
}
