/*
 * Builds the control tree for a Send Mail popup form. The form has a From address box checked by
 * two validators, To, CC and BCC rows hidden with CSS, a Subject box, an attachment picker with
 * Add and Remove buttons and a list, a multi-line message box, and Send and Cancel image buttons.
 * FrameworkInitialize calls __BuildControlTree, which appends the root HTML text, the head and the
 * form to the page in render order; the form builder then calls one builder per child in markup
 * order. Each builder stores its control in a page member, wires events to the page's handlers and
 * passes the control to a reflection tracing hook, which does nothing when its helper type cannot
 * be loaded. The only static state is the dependency list and its flag, both set by the first
 * instance, and the hook's cached MethodInfo.
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Concrete page type served for ~/EmailConnector/SendMailPopup.aspx. It derives from
    /// EmailConnector_SendMailPopup, and the members assigned by the builders, such as ToTextBox or
    /// SendMailButton_Click, are reached through this page. IRequiresSessionState is a marker
    /// interface that gives each request read and write access to session state. IHttpHandler lets
    /// the runtime hand requests straight to ProcessRequest.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class emailconnector_sendmailpopup_aspx : EmailConnector_SendMailPopup, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true only after __fileDependencies holds the wrapped list. Every later instance
        /// sees it set and reuses that list rather than building a new one.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped form of the two paths listed in the constructor, shared by every instance of the
        /// page. FrameworkInitialize passes it to AddWrappedFileDependencies, so it has to be
        /// filled before that runs. The constructor always runs first, which guarantees this.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public emailconnector_sendmailpopup_aspx() {
            // Virtual path this instance reports as its own. Relative URLs that controls resolve,
            // such as the stylesheet and icon hrefs in the head, are read against its folder,
            // ~/EmailConnector/.
            this.AppRelativeVirtualPath = "~/EmailConnector/SendMailPopup.aspx";
            // Only the first instance builds the dependency list; later instances skip straight to
            // the timeout.
            if ((emailconnector_sendmailpopup_aspx.@__initialized == false)) {
                string[] fileDependencies = new string[] {
                        "~/EmailConnector/SendMailPopup.aspx",
                        "~/EmailConnector/SendMailPopup.aspx.cs"};
                // Converts the app-relative paths into the form that AddWrappedFileDependencies
                // accepts. The flag is set only after this call returns, so if it throws, the next
                // instance runs the whole block again.
                emailconnector_sendmailpopup_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                emailconnector_sendmailpopup_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 lets the current request run for
            // about 347 days (30000000 / 86400) before the server ends it. The value applies to
            // the request this instance serves.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Resolved once, when the type is initialised, from the helper named SetTraceData. It
        /// stays null when the tracing helper type cannot be loaded or has no such method. A null
        /// value turns every __PageInspector_SetTraceData call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = emailconnector_sendmailpopup_aspx.@__PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Leading markup placed before the head: blank lines and the opening html element with the
        /// XHTML namespace. __BuildControlTree adds it first, so it renders ahead of everything
        /// else on the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"


<html xmlns=""http://www.w3.org/1999/xhtml"">
");
            // The control, a null and the three values that follow are passed as they are to the
            // tracing helper by reflection. Nothing in this class reads them back.
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(245)),
                    ((int)(51)),
                    true};
            // Runs after the control is fully set up, so the helper, when present, receives the
            // finished control. When the helper is absent the call returns at once, and the
            // control is returned unchanged either way.
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name. throwOnError is false,
        /// so a missing assembly or type yields null instead of an exception. It then returns the
        /// public method named helperName, or null. For example, when the assembly is not
        /// installed, traceHelpersType is null, this returns null, and the static field caches null
        /// for every later call.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type traceHelpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, " +
                    "PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((traceHelpersType != null)) {
                // GetMethod matches by name alone and returns null when no public method of that
                // name exists. Callers treat that result the same way as a missing type.
                return traceHelpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the cached helper with a null target, because the MethodInfo belongs to a static
        /// method. When the cache is null the call is skipped, so the page builds and renders the
        /// same way whether tracing is available or not.
        /// </summary>
        private void @__PageInspector_SetTraceData(object[] @__parameters) {
            if ((emailconnector_sendmailpopup_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                @__PageInspector_SetTraceDataMethod.Invoke(null, @__parameters);
            }
        }
        
        /// <summary>
        /// Text node "Send Mail", the only child of the title element, which gives the popup window
        /// its caption.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Send Mail");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(330)),
                    ((int)(9)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the title element and adds the Send Mail text through
        /// IParserAccessor.AddParsedSubObject, the same entry point the markup parser uses. The
        /// text therefore renders between the title tags.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control5();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(323)),
                    ((int)(24)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// base target="_self" makes links and form submissions from this popup load in the same
        /// window instead of opening a new one. It sits in the head between the title and the two
        /// link elements.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <base target=""_self"" /> 
    ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(347)),
                    ((int)(36)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Stylesheet link. Read from the page's folder, the relative href points at
        /// ~/Css/LWCss.css. rel and type are set through IAttributeAccessor because HtmlLink
        /// exposes only Href as a typed property; any other attribute is written out as given.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../Css/LWCss.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(383)),
                    ((int)(65)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Shortcut icon link for the window. Its relative href resolves from ~/EmailConnector/ to
        /// ~/Images/Icon_LAB.ico.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control8() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "SHORTCUT ICON");
            @__ctrl.Href = "../Images/Icon_LAB.ico";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(454)),
                    ((int)(58)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Scripts and styles at the end of the head. CloseWindow is called by the Cancel button's
        /// client click, so renaming the function breaks that button's OnClientClick string. jQuery
        /// and jQuery UI load from ../Scripts/JQuery. auto-style1, 355px wide, styles the input
        /// cells of the field rows, and auto-style2 styles the table that holds the message box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <script type=""text/javascript"" language=""javascript"">
        function CloseWindow() 
        {
            window.close();
        }
    </script>
     <script src=""../Scripts/JQuery/jquery.min.js"" type=""text/javascript""></script>
<script src=""../Scripts/JQuery/jquery-ui.min.js"" type=""text/javascript""></script>  
    <style type=""text/css"">
        .auto-style1 {
            width: 355px;
        }
        .auto-style2 {
            width: 101%;
        }
    </style>
");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(512)),
                    ((int)(496)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server-side head with ID head and fills it in markup order: title, base
        /// element, stylesheet link, icon link, then scripts and styles. AddParsedSubObject appends
        /// each child at the end, so changing the order of these calls changes the order of the
        /// tags in the rendered head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control4();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.LiteralControl @__ctrl2 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl4 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl5);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(296)),
                    ((int)(719)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening body tag with its grey background. It is plain text rather than a control, so
        /// code on the page cannot reach the body element.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
<body style=""background-color:#eceded"">
    ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(1015)),
                    ((int)(47)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Script tag for PopupPage.js inside the server form. As plain markup it is written out
        /// exactly as given.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
        <script src=""../Scripts/JQuery/PopupPage.js"" type=""text/javascript""></script>
        ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(1094)),
                    ((int)(97)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Script manager for the page's partial-rendering and script features. It sits inside
        /// form1 because a ScriptManager works only within a server-side form, and a page may hold
        /// only one. The builder stores it in ScriptManager1 for the page's own code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            this.ScriptManager1 = @__ctrl;
            @__ctrl.ID = "ScriptManager1";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(1191)),
                    ((int)(74)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the outer 500px layout div and table, then the inner grey table that holds every
        /// field. The matching closing tags come from the last text node added to the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <div>
    <table border=""0"" align =""Top"" valign =""Left"" style=""width:500px"" cellspacing=""0"" cellpadding=""0"">
                <tr cellspacing=""0"" cellpadding=""0"">
                    <td id=""SendEmailTD"" cellspacing=""0"" cellpadding=""0"" bgcolor=""#dbdede"" valign=""top"" align=""center"">
                    <table width=""500px""  border=""0"" cellspacing=""0"" cellpadding=""0"" style=""border:#a7a7a7 solid 0px; background-color:#eceded"">
                        ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(1265)),
                    ((int)(462)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts the first field row, adds a 5px spacer cell, and opens a nested full-width table.
        /// It leaves the 130px label cell open so the From label can go in next.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                        <tr>
                            <td align=""left"" valign=""middle"" width=""5""><span class=""SelectLocationCode_GridText""></span></td>
                            <td class=""LabelCss"" align=""middle"" valign=""top"">
                               <table cellpadding=""0"" cellspacing=""0"" width=""100%"" >
                                    <tr>
                                        <td width=""130"" height=""22"" align=""left"" valign=""top"" style=""padding-top:5px; padding-right:13px; padding-left:5px"">
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(2140)),
                    ((int)(568)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// From caption. ApplyStyleSheetSkin runs before ID and Text are assigned, so any skin from
        /// the page's style sheet theme is applied first and the values set here override it. Every
        /// builder on this page that calls it follows the same order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblFromAddress() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblFromAddress = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblFromAddress";
            @__ctrl.Text = "From";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(2708)),
                    ((int)(70)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the From label cell and opens the input cell, which takes its 355px width from
        /// auto-style1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                        <td align=""left"" valign=""middle"" class=""auto-style1"" >
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(2778)),
                    ((int)(189)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the input cell tag and the From box, kept as its own node so the
        /// rendered output keeps the markup's spacing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(3104)),
                    ((int)(46)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// From address box, 340px wide, using the TextBoxes11 class. Both validators find it
        /// through the ID string "AliseFromTextBox". If the ID changes and their ControlToValidate
        /// values do not, they cannot find the control and validation fails with an exception. The
        /// value typed here is read back through the AliseFromTextBox member.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlAliseFromTextBox() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.AliseFromTextBox = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AliseFromTextBox";
            @__ctrl.CssClass = "TextBoxes11";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(340);
            @__ctrl.CausesValidation = true;
            @__ctrl.Enabled = true;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(3150)),
                    ((int)(140)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the From box, before its cell closes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"                                    
                                            
                                            
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(3290)),
                    ((int)(174)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Ends the From row and opens a 5px row whose second cell holds both validators. Their
        /// error text therefore appears directly beneath the From box and lines up with it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"                                             
                                        </td>
                                    </tr>
                                    <tr>
                                         <td align=""right"" valign=""middle"" height=""5"">
                                             
                                         </td>
                                         <td align=""left"" valign=""middle"" height=""5"" class=""auto-style1"">
                                             ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(4041)),
                    ((int)(514)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Indentation before the required-field validator.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                             ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(4703)),
                    ((int)(47)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fails when AliseFromTextBox is empty or holds only spaces, because the value is trimmed
        /// before it is compared with the empty InitialValue. Display Dynamic reserves no space
        /// while the value is valid. SetFocusOnError puts the cursor back in the box on failure.
        /// Without this validator an empty From address would pass, because the expression
        /// validator skips empty input.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RequiredFieldValidator @__BuildControlRFFromAddrValidator() {
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            this.RFFromAddrValidator = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RFFromAddrValidator";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(120);
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.Dynamic;
            @__ctrl.ControlToValidate = "AliseFromTextBox";
            @__ctrl.ErrorMessage = "Invalid Email Address";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "text-align:left;position: static;");
            @__ctrl.SetFocusOnError = true;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(4750)),
                    ((int)(320)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the two validators in the same cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                             ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(5070)),
                    ((int)(47)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checks the From box against the expression below. Both the client-side and server-side
        /// checks require the entire value to match, not just part of it. An empty value is
        /// skipped, which leaves that case to the required-field validator. Dynamic display and
        /// SetFocusOnError behave as for the other validator, and the two share one error message.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlREFromAddrValidator() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.REFromAddrValidator = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "REFromAddrValidator";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "left");
            @__ctrl.ControlToValidate = "AliseFromTextBox";
            @__ctrl.ErrorMessage = "Invalid Email Address";
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.Dynamic;
            @__ctrl.ValidationExpression = "\\w+([-+.\']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*";
            @__ctrl.SetFocusOnError = true;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(5117)),
                    ((int)(400)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the expression validator.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control20() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(5517)),
                    ((int)(46)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the validator row and opens the To row, which is hidden with display:none. Its
        /// label and box are still rendered and still posted back; they are only not shown.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control21() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                         </td>
                                    </tr>
                                    <tr style=""display: none;"">
                                         <td height=""22"" align=""left"" valign=""middle"" style=""padding-right:13px; padding-left:5px"">
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(5711)),
                    ((int)(335)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the hidden To row, reached from code through LblToAddress.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblToAddress() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblToAddress = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblToAddress";
            @__ctrl.Text = "To";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(6046)),
                    ((int)(66)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the To label cell and opens its 355px input cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                         </td>
                                         <td align=""left"" valign=""middle"" class=""auto-style1"">
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(6112)),
                    ((int)(190)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// To address box, 340px wide, in the hidden row. No validator is attached, so any value it
        /// holds, including an empty one, passes page validation. Because the row is hidden, the
        /// value changes only through script or through code that sets Text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlToTextBox() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.ToTextBox = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ToTextBox";
            @__ctrl.CssClass = "TextBoxes11";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(340);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(6302)),
                    ((int)(95)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the To box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control23() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"                                                                                             
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(6397)),
                    ((int)(139)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the To row, adds a hidden spacer row, and opens the CC row, which is also hidden
        /// with display:none.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control24() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"                                         
                                          </td>
                                    </tr>    
                                    <tr style=""display: none;"">
                                         <td align=""right"" valign=""middle"" height=""5""></td>
                                         <td align=""left"" valign=""middle"" height=""5"" class=""auto-style1""></td>
                                    </tr>
                                    <tr style=""display: none;"">
                                         <td height=""22"" align=""left"" valign=""middle"" style=""padding-right:13px; padding-left:5px"">
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(7595)),
                    ((int)(694)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the hidden CC row, reached from code through LblCCAddress.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblCCAddress() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblCCAddress = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblCCAddress";
            @__ctrl.Text = "CC";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(8289)),
                    ((int)(66)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the CC label cell and opens its input cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control25() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                         </td>
                                         <td align=""left"" valign=""middle"" class=""auto-style1"">
                                                ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(8355)),
                    ((int)(194)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// CC box, set up like the To box: 340px wide, TextBoxes11 class, no validator, inside a
        /// hidden row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlCCTextBox() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.CCTextBox = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CCTextBox";
            @__ctrl.CssClass = "TextBoxes11";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(340);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(8549)),
                    ((int)(95)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the CC box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control26() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"                                                                                                 
                                               ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(8644)),
                    ((int)(146)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the CC row, adds another hidden spacer row, and opens the BCC row, also hidden
        /// with display:none.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control27() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"                                          
                                          </td>
                                    </tr>          
                                    <tr style=""display: none;"">
                                         <td align=""right"" valign=""middle"" height=""5""></td>
                                         <td align=""left"" valign=""middle"" height=""5"" class=""auto-style1""></td>
                                    </tr>
                                    <tr style=""display: none;"">
                                         <td height=""22"" align=""left"" valign=""middle"" style=""padding-right:13px; padding-left:5px"">
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(9365)),
                    ((int)(701)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the hidden BCC row, reached from code through LblBCCAddress.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblBCCAddress() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblBCCAddress = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblBCCAddress";
            @__ctrl.Text = "BCC";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(10066)),
                    ((int)(68)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the BCC label cell and opens its input cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control28() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                         </td>
                                         <td align=""left"" valign=""middle"" class=""auto-style1"">
                                                ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(10134)),
                    ((int)(194)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// BCC box, set up like the To and CC boxes: 340px wide, no validator, inside a hidden row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlBCCTextBox() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.BCCTextBox = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "BCCTextBox";
            @__ctrl.CssClass = "TextBoxes11";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(340);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(10328)),
                    ((int)(96)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the BCC box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control29() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"                                                 
                                               ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(10424)),
                    ((int)(98)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the BCC row and a hidden spacer row, then opens the Subject row, which has no
        /// display:none. All rows from here on are visible.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control30() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                          </td>
                                    </tr>
                                    <tr style=""display: none;"">
                                         <td align=""right"" valign=""middle"" height=""5""></td>
                                         <td align=""left"" valign=""middle"" height=""5"" class=""auto-style1""></td>
                                    </tr>
                                    <tr>
                                         <td height=""22"" align=""left"" valign=""middle"" style=""padding-right:13px; padding-left:5px"">
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(11099)),
                    ((int)(626)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the Subject row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLblSubject() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblSubject = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "LblSubject";
            @__ctrl.Text = "Subject";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(11725)),
                    ((int)(69)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the Subject label cell and opens its input cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control31() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                         </td>
                                         <td align=""left"" valign=""middle"" class=""auto-style1"">
                                                ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(11794)),
                    ((int)(194)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Subject line, 340px wide. No validator is attached, so an empty subject passes
        /// validation when Send is clicked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSubjectTextBox() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.SubjectTextBox = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SubjectTextBox";
            @__ctrl.CssClass = "TextBoxes11";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(340);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(11988)),
                    ((int)(100)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the Subject row, adds a visible 5px spacer row, and opens the label cell of the
        /// attachment row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control32() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"                                                 
                                          </td>
                                    </tr>
                                    
                                    <tr>
                                         <td align=""right"" valign=""middle"" height=""5""></td>
                                         <td align=""left"" valign=""middle"" height=""5"" class=""auto-style1""></td>
                                    </tr>
                                    <tr >
                                        <td height=""22"" align=""left"" valign=""middle"" style=""padding-right:13px; padding-left:5px"" >
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(12088)),
                    ((int)(691)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Attachment" for the attachment row, reached from code through Label1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLabel1() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.Label1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Label1";
            @__ctrl.Text = "Attachment";
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(12779)),
                    ((int)(68)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the attachment label cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control33() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                         </td>
                                        ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(12847)),
                    ((int)(90)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the attachment input cell with a nested one-row table, so the file picker and the
        /// Add button sit side by side.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control34() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                         <td align=""left"" valign=""middle"" class=""auto-style1"">
                                             <table>
                                                 <tr>
                                                     <td>
                                                         ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(13578)),
                    ((int)(323)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// File picker, 260px wide. Its Load event is wired to FileUpload1_Load, so that handler
        /// runs on every request, first visit or postback, after the page's own Load, because a
        /// page raises Load on itself before its children. A FileUpload also makes the form post as
        /// multipart/form-data, which is what lets the chosen file travel with the postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FileUpload @__BuildControlFileUpload1() {
            System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FileUpload();
            this.FileUpload1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FileUpload1";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(260);
            @__ctrl.Load += new System.EventHandler(this.FileUpload1_Load);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(13901)),
                    ((int)(89)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the picker cell and opens the cell for the Add button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control35() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                     </td>
                                             
                                                     <td>
                                                     ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(13990)),
                    ((int)(221)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Add button, 75px wide, wired to AddAttachButton_Click. CausesValidation is false, so a
        /// file can be added while the From box is still empty or malformed; otherwise both From
        /// validators would block the postback. It uses the DropDownCss class rather than
        /// ButtonCss.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlAddAttachButton1() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.AddAttachButton1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AddAttachButton1";
            @__ctrl.CssClass = "DropDownCss";
            @__ctrl.Visible = true;
            @__ctrl.Text = "Add";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(75);
            @__ctrl.CausesValidation = false;
            @__ctrl.Click += new System.EventHandler(this.AddAttachButton_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(14211)),
                    ((int)(228)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the picker row and its nested table, adds a spacer row, and opens a right-aligned
        /// cell in the next row for the Remove button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control36() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                                     </td>
                                                 </tr>
                                             </table>
                                         </td>
                                    </tr>     
                                    <tr>
                                         <td align=""right"" valign=""middle"" height=""5""></td>
                                         <td align=""left"" valign=""middle"" height=""5"" class=""auto-style1""></td>
                                    </tr>
                                    <tr height=""15"" >
                                         <td height=""22"" align=""right"" valign=""middle"" style=""padding-right:10px; padding-left:3px"">
                                                  ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(14439)),
                    ((int)(798)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before the Remove button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control37() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"  
                                                    ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(15437)),
                    ((int)(56)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Remove Attachment button, 140px wide, wired to RemoveAttachButton_Click. Like Add, it
        /// skips validation, so attachments can be managed before the From address is valid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlRemoveAttachButton1() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.RemoveAttachButton1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RemoveAttachButton1";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Text = "Remove Attachment";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(140);
            @__ctrl.CausesValidation = false;
            @__ctrl.Visible = true;
            @__ctrl.Click += new System.EventHandler(this.RemoveAttachButton_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(15493)),
                    ((int)(243)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the Remove button cell and opens the input cell beside it for the attachment
        /// list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control38() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                            
                                         </td>
                                         <td align=""left"" valign=""middle"" class=""auto-style1"">
                                             ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(15736)),
                    ((int)(237)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Attachment list, 342px wide. It starts with no items and no event handler. SelectionMode
        /// is not set, so it keeps the ListBox default, which allows one selected item at a time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControlAttachListBox() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            this.AttachListBox = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AttachListBox";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(342);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(15973)),
                    ((int)(75)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the list row, adds a spacer row, and opens a right-aligned table styled by
        /// auto-style2, whose single cell holds the message box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control39() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                         </td>
                                    </tr> 
                                    <tr>
                                         <td align=""right"" valign=""middle"" height=""5""></td>
                                         <td align=""left"" valign=""middle"" height=""5"" class=""auto-style1""></td>
                                    </tr>
                                    <table  align=""right"" class=""auto-style2"">
                                        <tr align=""right"">
                                            <td>
                                                ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(16048)),
                    ((int)(622)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Message body. TextMode MultiLine makes it render as a textarea, 180px high and 98% as
        /// wide as its cell. No validator is attached, so an empty body passes validation. The
        /// style attribute is written out as given.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlMessageTextBox() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.MessageTextBox = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "MessageTextBox";
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(180);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(98);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-all: 16px");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(16670)),
                    ((int)(189)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the message table and the field tables, then opens a centred 250px button bar
        /// with a right-aligned first cell for Send.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control40() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                            </td>
                                        </tr>
                                    </table>
                                </table>
                            </td>
                        </tr> 
                        
                        <tr>                    
                            <td align=""center"" colspan=""2"" bgcolor=""#eceded"" height=""20"" valign=""middle"">                    
                                <table border=""0"" cellpadding=""0"" cellspacing=""0"" width=""250"">
                                    <tr>
                                        <td align=""right"">
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(16859)),
                    ((int)(700)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Send button, 89 by 32 pixels, wired to SendMailButton_Click through
        /// ImageClickEventHandler, whose event arguments also carry the click coordinates.
        /// CausesValidation true runs both From validators, first in the browser and again on the
        /// server. The Click event is raised even when the server check fails, so the handler must
        /// read Page.IsValid to stop a send with a bad From address.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlSendMailButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.SendMailButton = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SendMailButton";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Send");
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(89);
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(32);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            @__ctrl.CausesValidation = true;
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.SendMailButton_Click);
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(17559)),
                    ((int)(170)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the Send button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control41() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"  
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(17729)),
                    ((int)(48)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the Send cell, adds a 10px gap cell, and opens a left-aligned cell for Cancel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control42() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                        <td width=""10px"">
                                        </td>
                                        <td align=""left"">
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(17986)),
                    ((int)(258)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Cancel button, the same size as Send. OnClientClick runs CloseWindow from the head
        /// script, which closes the popup in the browser. CausesValidation false stops the
        /// validators' client script from blocking the click when From is empty or malformed. No
        /// server Click handler is attached here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlCancelButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.CancelButton = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CancelButton";
            @__ctrl.OnClientClick = "CloseWindow()";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("alt", "Cancel");
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(89);
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(32);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("border", "0");
            @__ctrl.CausesValidation = false;
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(18244)),
                    ((int)(170)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace after the Cancel button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control43() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"  
                                            ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(18414)),
                    ((int)(48)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the button bar and every table and div opened by the form's first layout text
        /// node. It has to stay the last child of the form so the markup nests correctly.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control44() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                    </tr>
                                </table>                             
                          </td>
                       </tr>                
                    </table>             
                                   
                    </td>
                </tr>
                
                           
            </table>   
    </div>
             
    ");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(18700)),
                    ((int)(475)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server form with ID form1 and appends its children in markup order, each text
        /// node followed by the control it surrounds. Each builder also stores its control in a
        /// page member, so once this method returns every field, validator and button can be
        /// reached by name. Moving a call moves that control to a different place in the table
        /// layout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // PopupPage.js comes first, ahead of every control in the form.
            System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control11();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // The ScriptManager is added before any layout or input control, so it precedes every
            // other control inside the form.
            System.Web.UI.ScriptManager @__ctrl2 = this.@__BuildControlScriptManager1();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControlLblFromAddress();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.LiteralControl @__ctrl6 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl7);
            // The From box is added before its validators. HtmlForm is not a naming container, so
            // the validators look up "AliseFromTextBox" among the page's own controls.
            System.Web.UI.WebControls.TextBox @__ctrl8 = this.@__BuildControlAliseFromTextBox();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.LiteralControl @__ctrl10 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.LiteralControl @__ctrl11 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl11);
            // Both validators go into the same cell, required-field first. In the browser they run
            // in that order, so an empty box reports the required-field failure and the expression
            // check skips the empty value.
            System.Web.UI.WebControls.RequiredFieldValidator @__ctrl12 = this.@__BuildControlRFFromAddrValidator();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.LiteralControl @__ctrl13 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl14 = this.@__BuildControlREFromAddrValidator();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.LiteralControl @__ctrl15 = this.@__BuildControl__control20();
            @__parser.AddParsedSubObject(@__ctrl15);
            // From here through the BCC box, the labels and boxes sit inside rows hidden with
            // display:none. They are still created, rendered and posted back like the visible
            // ones.
            System.Web.UI.LiteralControl @__ctrl16 = this.@__BuildControl__control21();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.WebControls.Label @__ctrl17 = this.@__BuildControlLblToAddress();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.LiteralControl @__ctrl18 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.WebControls.TextBox @__ctrl19 = this.@__BuildControlToTextBox();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.LiteralControl @__ctrl20 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl20);
            System.Web.UI.LiteralControl @__ctrl21 = this.@__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.WebControls.Label @__ctrl22 = this.@__BuildControlLblCCAddress();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.LiteralControl @__ctrl23 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.WebControls.TextBox @__ctrl24 = this.@__BuildControlCCTextBox();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.LiteralControl @__ctrl25 = this.@__BuildControl__control26();
            @__parser.AddParsedSubObject(@__ctrl25);
            System.Web.UI.LiteralControl @__ctrl26 = this.@__BuildControl__control27();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.WebControls.Label @__ctrl27 = this.@__BuildControlLblBCCAddress();
            @__parser.AddParsedSubObject(@__ctrl27);
            System.Web.UI.LiteralControl @__ctrl28 = this.@__BuildControl__control28();
            @__parser.AddParsedSubObject(@__ctrl28);
            System.Web.UI.WebControls.TextBox @__ctrl29 = this.@__BuildControlBCCTextBox();
            @__parser.AddParsedSubObject(@__ctrl29);
            System.Web.UI.LiteralControl @__ctrl30 = this.@__BuildControl__control29();
            @__parser.AddParsedSubObject(@__ctrl30);
            System.Web.UI.LiteralControl @__ctrl31 = this.@__BuildControl__control30();
            @__parser.AddParsedSubObject(@__ctrl31);
            System.Web.UI.WebControls.Label @__ctrl32 = this.@__BuildControlLblSubject();
            @__parser.AddParsedSubObject(@__ctrl32);
            System.Web.UI.LiteralControl @__ctrl33 = this.@__BuildControl__control31();
            @__parser.AddParsedSubObject(@__ctrl33);
            System.Web.UI.WebControls.TextBox @__ctrl34 = this.@__BuildControlSubjectTextBox();
            @__parser.AddParsedSubObject(@__ctrl34);
            System.Web.UI.LiteralControl @__ctrl35 = this.@__BuildControl__control32();
            @__parser.AddParsedSubObject(@__ctrl35);
            System.Web.UI.WebControls.Label @__ctrl36 = this.@__BuildControlLabel1();
            @__parser.AddParsedSubObject(@__ctrl36);
            System.Web.UI.LiteralControl @__ctrl37 = this.@__BuildControl__control33();
            @__parser.AddParsedSubObject(@__ctrl37);
            System.Web.UI.LiteralControl @__ctrl38 = this.@__BuildControl__control34();
            @__parser.AddParsedSubObject(@__ctrl38);
            // The picker, Add button, Remove button and list are added in the order they appear
            // across the two attachment rows.
            System.Web.UI.WebControls.FileUpload @__ctrl39 = this.@__BuildControlFileUpload1();
            @__parser.AddParsedSubObject(@__ctrl39);
            System.Web.UI.LiteralControl @__ctrl40 = this.@__BuildControl__control35();
            @__parser.AddParsedSubObject(@__ctrl40);
            System.Web.UI.WebControls.Button @__ctrl41 = this.@__BuildControlAddAttachButton1();
            @__parser.AddParsedSubObject(@__ctrl41);
            System.Web.UI.LiteralControl @__ctrl42 = this.@__BuildControl__control36();
            @__parser.AddParsedSubObject(@__ctrl42);
            System.Web.UI.LiteralControl @__ctrl43 = this.@__BuildControl__control37();
            @__parser.AddParsedSubObject(@__ctrl43);
            System.Web.UI.WebControls.Button @__ctrl44 = this.@__BuildControlRemoveAttachButton1();
            @__parser.AddParsedSubObject(@__ctrl44);
            System.Web.UI.LiteralControl @__ctrl45 = this.@__BuildControl__control38();
            @__parser.AddParsedSubObject(@__ctrl45);
            System.Web.UI.WebControls.ListBox @__ctrl46 = this.@__BuildControlAttachListBox();
            @__parser.AddParsedSubObject(@__ctrl46);
            System.Web.UI.LiteralControl @__ctrl47 = this.@__BuildControl__control39();
            @__parser.AddParsedSubObject(@__ctrl47);
            // The message box follows the attachment list and sits in its own right-aligned table.
            System.Web.UI.WebControls.TextBox @__ctrl48 = this.@__BuildControlMessageTextBox();
            @__parser.AddParsedSubObject(@__ctrl48);
            System.Web.UI.LiteralControl @__ctrl49 = this.@__BuildControl__control40();
            @__parser.AddParsedSubObject(@__ctrl49);
            // Send and Cancel are the last controls. Only Send runs validation and has a server
            // handler; Cancel closes the window on the client.
            System.Web.UI.WebControls.ImageButton @__ctrl50 = this.@__BuildControlSendMailButton();
            @__parser.AddParsedSubObject(@__ctrl50);
            System.Web.UI.LiteralControl @__ctrl51 = this.@__BuildControl__control41();
            @__parser.AddParsedSubObject(@__ctrl51);
            System.Web.UI.LiteralControl @__ctrl52 = this.@__BuildControl__control42();
            @__parser.AddParsedSubObject(@__ctrl52);
            System.Web.UI.WebControls.ImageButton @__ctrl53 = this.@__BuildControlCancelButton();
            @__parser.AddParsedSubObject(@__ctrl53);
            System.Web.UI.LiteralControl @__ctrl54 = this.@__BuildControl__control43();
            @__parser.AddParsedSubObject(@__ctrl54);
            System.Web.UI.LiteralControl @__ctrl55 = this.@__BuildControl__control44();
            @__parser.AddParsedSubObject(@__ctrl55);
            // The whole form goes to the tracing hook only after all its children have been added,
            // so the helper, when present, receives the finished subtree.
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(1062)),
                    ((int)(18120)),
                    false};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closing body and html tags, added by the tree builder as the page's last child, after
        /// the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control45() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
</body>
</html>
");
            object[] @__parameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(19182)),
                    ((int)(20)),
                    true};
            this.@__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(emailconnector_sendmailpopup_aspx @__ctrl) {
            // View state is signed with a MAC, so a changed view state string is rejected on
            // postback instead of being loaded.
            @__ctrl.EnableViewStateMac = true;
            // Event validation is off, so posted values and event arguments are not checked
            // against the ones the page rendered. For example, a list value the server never
            // rendered does not raise an error on postback.
            @__ctrl.EnableEventValidation = false;
            // View state is never encrypted. It is only signed, as set above, and travels to the
            // browser base64-encoded.
            @__ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            // Culture setup runs before any control is built, so culture-dependent formatting in
            // the builders and in later events uses the culture chosen there.
            this.InitializeCulture();
            System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The leading html text is added first so that the html tag comes before the head in
            // the output.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl3);
            // The form is added after the opening body text and before the closing text, which
            // keeps it inside the body.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl4 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5 = this.@__BuildControl__control45();
            @__parser.AddParsedSubObject(@__ctrl5);
        }
        
        /// <summary>
        /// Called once per page instance, before the page lifecycle events begin. The base class
        /// initialises first, then the full control tree is built, and finally the dependency list
        /// prepared by the constructor is registered. Because object construction always finishes
        /// first, __fileDependencies is already set when it is passed here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(emailconnector_sendmailpopup_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns one fixed value for this page type, the same on every instance and every
        /// request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1847498595;
        }
        
        /// <summary>
        /// Entry point the runtime calls for each request to this handler. It adds nothing of its
        /// own and leaves the whole page lifecycle, including FrameworkInitialize, validation and
        /// event handling, to the base Page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
