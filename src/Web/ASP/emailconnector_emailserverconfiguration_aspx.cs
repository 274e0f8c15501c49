/*
 * Builds the control tree for an email server settings page. The form has fields for SMTP server
 * name, sender address, sender password and port, a Use SSL check box, and Reset, OK and Cancel
 * buttons. Each text field is paired with validators and a callout popup. FrameworkInitialize sets
 * the master page and registers two content templates: one fills the "head" placeholder with
 * stylesheet links and a script, and one fills "ContentPlaceHolder3" with a div holding an
 * UpdatePanel. The panel's template calls the per-control builders in document order. Each builder
 * stores its control in a field of the base class, hooks click handlers defined there, and reports
 * the control to optional tracing that is looked up once by reflection.
 */
namespace ASP {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.UI;
    using System.Web.Configuration;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Data.SqlClient;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Security;

#line 4 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"

#line default
#line hidden

    /// <summary>
    /// The page type for EmailServerConfiguration.aspx. It inherits
    /// EmailConnector_EmailServerConfiguration, which must declare every control field assigned
    /// below (LblServerName, ServerNameTextBox, OKButton and the rest) and the ResetButton_Click,
    /// OKButton_Click and CancelButton_Click handlers. Implementing IRequiresSessionState gives
    /// each request read and write access to session state. IHttpHandler makes the type itself the
    /// request handler for this path.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope()]
    public class emailconnector_emailserverconfiguration_aspx : global::EmailConnector_EmailServerConfiguration, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance in the application domain. It starts false and
        /// is set to true by the first constructor that builds the dependency list. Every later
        /// construction skips that block.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the dependency list built once in the constructor. FrameworkInitialize passes it
        /// back to the page on every request. It is typed as object because it holds whatever
        /// GetWrappedFileDependencies returns, and it is only handed back to
        /// AddWrappedFileDependencies, never inspected here.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Runs once per request, because each request gets a new page instance. It records the
        /// page's app-relative location and, for the first instance only, builds the shared list of
        /// files the page depends on. It then raises the script timeout for the current request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public emailconnector_emailserverconfiguration_aspx() {
            string[] dependencies;
            // Set before anything else so that app-relative paths the page later resolves are read
            // from the EmailConnector folder. The "~/MasterPage/MasterPage.master" value set in
            // __BuildControlTree is one such path.
            this.AppRelativeVirtualPath = @"~/EmailConnector/EmailServerConfiguration.aspx";
            // After the first construction the flag is true, so the twelve-entry array is built
            // and wrapped only once per application domain rather than on every request.
            if ((global::ASP.emailconnector_emailserverconfiguration_aspx.__initialized == false)) {
                // The array is sized to exactly twelve entries. Adding a dependency means raising
                // this count as well, or the extra index assignment throws
                // IndexOutOfRangeException.
                dependencies = new string[12];
                // The twelve entries form six pairs: each file together with its .cs partner. The
                // pairs are this page, the master page, HorizontalHeader, VerticalHeader,
                // HorizontalFooter and SessionMessageBox. They are listed in no grouped order.
                dependencies[0] = @"~/UserControls/HorizontalFooter.ascx.cs";
                dependencies[1] = @"~/UserControls/HorizontalFooter.ascx";
                dependencies[2] = @"~/UserControls/SessionMessageBox.ascx.cs";
                dependencies[3] = @"~/MasterPage/MasterPage.master.cs";
                dependencies[4] = @"~/EmailConnector/EmailServerConfiguration.aspx";
                dependencies[5] = @"~/UserControls/VerticalHeader.ascx";
                dependencies[6] = @"~/EmailConnector/EmailServerConfiguration.aspx.cs";
                dependencies[7] = @"~/UserControls/HorizontalHeader.ascx.cs";
                dependencies[8] = @"~/UserControls/SessionMessageBox.ascx";
                dependencies[9] = @"~/MasterPage/MasterPage.master";
                dependencies[10] = @"~/UserControls/HorizontalHeader.ascx";
                dependencies[11] = @"~/UserControls/VerticalHeader.ascx.cs";
                // Turns the virtual paths into the form the page accepts later in
                // FrameworkInitialize. The result is stored in the static field, so every instance
                // shares one object.
                global::ASP.emailconnector_emailserverconfiguration_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the list is stored, so a constructor that sees true can rely on
                // __fileDependencies already holding the wrapped list.
                global::ASP.emailconnector_emailserverconfiguration_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30000000 / 86400 ≈
            // 347.2) before the request is timed out. It is assigned in the constructor and
            // therefore applies to each request this page serves.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the single literal placed in the master page's "head" placeholder: two
        /// stylesheet links and a small script block. __BuildControlContent1 is its only caller.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl __ctrl;
            #line 369 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 374 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // The stylesheet hrefs start with "../" because the page sits one folder below the
            // application root in EmailConnector, so the browser resolves them to the Css folder
            // at the root. SetSizeEmailConnector records "EmailServerConfiguration" under the
            // "PageName" cookie through setTabCookie and then calls setSizeMain. Renaming this
            // page means updating that string.
            __ctrl = new System.Web.UI.LiteralControl(@"
    <link href=""../Css/GalleVan.css"" rel=""stylesheet"" type=""text/css"" />
    <link href=""../Css/LWCss.css"" rel=""Stylesheet"" type=""text/css"" />
    
    <script language=""javascript"" type=""text/javascript"">
        function SetSizeEmailConnector() {
        setTabCookie(""PageName"", ""EmailServerConfiguration"", """", ""/"");
        setSizeMain();
    }
  </script> 
");
            
            #line default
            #line hidden
            
            #line 382 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Ties the literal to this page as its owning template control, which every builder
            // here does before returning.
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            // The array passed to the tracing helper holds the control, the page path, two
            // integers and a flag that is true for plain literals and false for server controls.
            // The integers behave as a start position and a length within the page file. Across
            // the builders, each start equals the previous start plus its length: 935 + 634 = 1569
            // is where LblServerConfigHeader begins. This literal covers 360 through 736.
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                360,
                376,
                true};
            // Does nothing when the tracing helper could not be loaded, so the literal is returned
            // unchanged either way.
            __PageInspector_SetTraceData(_parameters);
            #line 382 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Handed back to __BuildControlContent1, which appends it to the head content
            // container.
            return __ctrl;
            #line default
            #line hidden
        }


        /// <summary>
        /// Looks up a public method on the Page Inspector trace helper type by name. Type.GetType
        /// is called with throwOnError false, so a missing assembly yields null instead of an
        /// exception. GetMethod also returns null when no public method has that name. Callers must
        /// therefore treat a null result as "tracing unavailable", which
        /// __PageInspector_SetTraceData does.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // The name is fully assembly-qualified with a fixed version and public key token. The
            // type is found only if exactly that assembly can be loaded; otherwise helperType is
            // null.
            var helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false /*throwOnError*/, false /*ignoreCase*/);
            // Only queries for the method when the type was found; GetMethod on a null reference
            // would throw NullReferenceException.
            if (helperType != null) {
                return helperType.GetMethod(helperName);
            }

            // Signals that tracing is unavailable. The static field that stores this result then
            // stays null for the life of the application domain.
            return null;
        }

        /// <summary>
        /// Forwards one control's trace record to the helper method, if one was found. The call
        /// passes null as the target, so the helper is invoked as a static method. The five-element
        /// array must match that method's parameter list, or Invoke throws a
        /// TargetParameterCountException.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            // The check makes every builder's tracing call a no-op when the helper is absent, so
            // pages still build normally without the tracing assembly.
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// The template body for the master page's "head" placeholder. It runs when the master page
        /// instantiates this content, not during FrameworkInitialize, and appends one literal built
        /// by __BuildControl__control2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control2();
            // Appending through IParserAccessor.AddParsedSubObject adds the literal to the
            // container's child controls in the order the calls are made. Here there is only one
            // child.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
        }
        
        /// <summary>
        /// Builds the opening of the div that wraps the UpdatePanel in ContentPlaceHolder3. It
        /// spans 839 + 19 = 858, exactly where UpdatePanel1 starts, and its closing tag comes from
        /// __BuildControl__control31.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            System.Web.UI.LiteralControl __ctrl;
            #line 453 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 456 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"

    <div>
    ");
            
            #line default
            #line hidden
            
            #line 459 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            // Start 839 and length 19 place this literal immediately before the panel, whose trace
            // record starts at 858.
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                839,
                19,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 459 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Emits the outer layout table, a 15-pixel top row and the start of the 425-pixel form
        /// box. It stops inside an open span with class Screen_Name, and the next control,
        /// LblServerConfigHeader, renders inside that span. The closing span and cells arrive in
        /// __BuildControl__control6, so editing the markup of one literal requires matching the
        /// other.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control5() {
            System.Web.UI.LiteralControl __ctrl;
            #line 461 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 464 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // The cell with id EmailServerConfigTD is given a fixed height of 482 and the same
            // grey background as the rows around it. Any client script that looks up that id
            // depends on it staying unchanged.
            __ctrl = new System.Web.UI.LiteralControl(@"
            <table align=""center"">
                <tr>
                    <td height=""15"" valign=""middle"" bgcolor=""#dbdede"">&nbsp;</td>
                </tr>
                <tr>
                    <td id=""EmailServerConfigTD"" height=""482"" bgcolor=""#dbdede"" valign=""top"" align=""center"">
                    <table width=""425px""  border=""0"" cellspacing=""0"" cellpadding=""0"" style=""border:#a7a7a7 solid 1px; background-color:#eceded"">
                        <tr>
                            <td height=""26"" align=""left"" valign=""middle"" bgcolor=""#bbc6d4"" colspan=""2""><span  class=""Screen_Name"">
                            ");
            
            #line default
            #line hidden
            
            #line 470 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            // Covers characters 935 through 1569. The 77-character gap after the panel's start at
            // 858 belongs to the panel and template tags themselves, which produce no literal.
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                935,
                634,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 470 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the header label inside the Screen_Name span and exposes it through the
        /// LblServerConfigHeader field. Its text starts empty, so the header area renders blank
        /// unless Text is assigned after the template has been instantiated.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblServerConfigHeader() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 1569 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 1574 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 1576 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // The field is assigned only when the panel's template runs. Code reading
            // LblServerConfigHeader before that point sees null.
            this.LblServerConfigHeader = __ctrl;
            #line default
            #line hidden
            
            #line 1577 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 1578 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Applies any stylesheet-theme skin first, so the property values set on the following
            // lines override the skin rather than being overwritten by it. Every builder keeps
            // this order.
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 1579 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // The ID fixes the control's name within its naming container. Changing it alters its
            // client id and any lookup by name.
            __ctrl.ID = "LblServerConfigHeader";
            #line default
            #line hidden
            
            #line 1580 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // An empty Text renders as an empty span, so the table row keeps its 26-pixel height
            // even with no heading.
            __ctrl.Text = "";
            #line default
            #line hidden
            // false marks a server control rather than a literal. The span runs from 1569 to 1569
            // + 73 = 1642, where __BuildControl__control6 begins.
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                1569,
                73,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 1580 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the header span and row, adds a 5-pixel spacer row, and opens a nested table for
        /// the fields. It ends inside the first right-aligned 130-pixel label cell, where
        /// LblServerName is placed next.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control6() {
            System.Web.UI.LiteralControl __ctrl;
            #line 473 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 476 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"</span></td>
                        </tr>
                         <tr>
                            <td colspan=""2"" height=""5px""></td>
                        </tr>
                        <tr>
                            <td align=""left"" valign=""middle"" height=""25""><span class=""SelectLocationCode_GridText""></span></td>
                            <td class=""LabelCss"" align=""left"">
                               <table cellpadding=""0"" cellspacing=""0"">
                                <tr>
                                    <td width=""130"" height=""22"" align=""right"" valign=""middle"" style=""padding-right:13px;"">
                                        ");
            
            #line default
            #line hidden
            
            #line 488 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            // 1642 + 668 = 2310, the start passed by __BuildControlLblServerName.
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                1642,
                668,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 488 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the caption "SMTP Server Name" shown to the left of the server name box. It has
        /// no AssociatedControlID, so it renders as a plain span rather than a label element linked
        /// to the text box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblServerName() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 2310 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 2315 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 2317 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.LblServerName = __ctrl;
            #line default
            #line hidden
            
            #line 2318 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 2319 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 2320 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "LblServerName";
            #line default
            #line hidden
            
            #line 2321 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // The caption is fixed here. Changing it only alters display, since no validator or
            // handler refers to label text.
            __ctrl.Text = "SMTP Server Name";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                2310,
                81,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 2321 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the caption cell and opens the left-aligned input cell that holds the server name
        /// box, its validator and its callout. It covers 2391 through 2548.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control7() {
            System.Web.UI.LiteralControl __ctrl;
            #line 491 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 494 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                    </td>
                                    <td align=""left"" valign=""middle"" >
                                        ");
            
            #line default
            #line hidden
            
            #line 497 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                2391,
                157,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 497 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the text box for the SMTP server name and stores it in ServerNameTextBox. Its ID
        /// is the string RFServerNameValidator names in ControlToValidate, so the two must change
        /// together.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlServerNameTextBox() {
            System.Web.UI.WebControls.TextBox __ctrl;
            #line 2548 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 2553 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line default
            #line hidden
            
            #line 2555 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.ServerNameTextBox = __ctrl;
            #line default
            #line hidden
            
            #line 2556 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 2557 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 2558 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // RFServerNameValidator finds this box by the exact string "ServerNameTextBox".
            // Renaming the ID without updating that string makes the validator throw when the page
            // runs.
            __ctrl.ID = "ServerNameTextBox";
            #line default
            #line hidden
            
            #line 2559 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // MaxLength is rendered as the input's maxlength attribute, so the browser stops
            // typing after 50 characters. Values posted by other means are not cut to that length
            // by this setting.
            __ctrl.MaxLength = 50;
            #line default
            #line hidden
            
            #line 2560 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.CssClass = "TextBoxes11";
            #line default
            #line hidden
            
            #line 2561 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // All four text boxes use the same 257-pixel width and TextBoxes11 class, so they line
            // up in the right-hand column.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(257D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                2548,
                163,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 2561 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// A whitespace-only literal between the server name box and its validator. It spans 2711 +
        /// 78 = 2789, where the validator begins.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control8() {
            System.Web.UI.LiteralControl __ctrl;
            #line 500 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 503 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"                                    
                                        ");
            
            #line default
            #line hidden
            
            #line 504 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                2711,
                78,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 504 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Requires the server name box to be non-empty before a validating postback proceeds.
        /// Because Display is None it shows nothing inline. Its message is surfaced by the
        /// ValidatorServerName callout, which targets this validator's ID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RequiredFieldValidator __BuildControlRFServerNameValidator() {
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl;
            #line 2789 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 2794 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            
            #line default
            #line hidden
            
            #line 2796 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.RFServerNameValidator = __ctrl;
            #line default
            #line hidden
            
            #line 2797 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 2798 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 2799 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // ValidatorServerName points at this exact ID through TargetControlID, so the two
            // strings must stay in step.
            __ctrl.ID = "RFServerNameValidator";
            #line default
            #line hidden
            
            #line 2800 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(120D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 2801 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // With Display set to None the validator reserves no space and writes no inline text.
            // The only visible sign of failure is the callout popup or a validation summary.
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            #line default
            #line hidden
            
            #line 2802 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // The value is checked after trimming whitespace. For example, a server name of "   "
            // trims to "" and fails just as an empty box does.
            __ctrl.ControlToValidate = "ServerNameTextBox";
            #line default
            #line hidden
            
            #line 2803 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // This text is what the callout displays when the server name is missing.
            __ctrl.ErrorMessage = "Please, Enter Server Name";
            #line default
            #line hidden
            
            #line 2804 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Adds a raw style attribute to the rendered validator element, on top of the
            // 120-pixel width set above.
            __ctrl.Attributes.Add("style", "text-align:left;position: static;");
            #line default
            #line hidden
            
            #line 2805 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // On failure, focus moves to ServerNameTextBox so the user lands on the empty field.
            __ctrl.SetFocusOnError = true;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                2789,
                272,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 2805 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Whitespace between the required-field validator and its callout, covering 3061 through
        /// 3103.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control9() {
            System.Web.UI.LiteralControl __ctrl;
            #line 507 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 510 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                        ");
            
            #line default
            #line hidden
            
            #line 511 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                3061,
                42,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 511 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the callout that pops up RFServerNameValidator's message next to the server name
        /// box. It is exposed as the ValidatorServerName field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.ValidatorCalloutExtender __BuildControlValidatorServerName() {
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl;
            #line 3103 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 3108 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new AjaxControlToolkit.ValidatorCalloutExtender();
            
            #line default
            #line hidden
            
            #line 3110 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.ValidatorServerName = __ctrl;
            #line default
            #line hidden
            
            #line 3111 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 3112 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 3113 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "ValidatorServerName";
            #line default
            #line hidden
            
            #line 3114 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // The target is the validator, not the text box. The callout shows whatever that
            // validator reports, so pointing it at the wrong ID either shows the wrong message or
            // fails to find its target.
            __ctrl.TargetControlID = "RFServerNameValidator";
            #line default
            #line hidden
            // Spans 3103 + 143 = 3246, where the next layout literal starts.
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                3103,
                143,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 3114 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the server name cell and row, inserts a 5-pixel spacer row, and opens the
        /// right-aligned caption cell for the sender address. The same close-spacer-open pattern
        /// repeats before the password and port rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control10() {
            System.Web.UI.LiteralControl __ctrl;
            #line 513 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 516 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"                                        
                                    </td>
                                </tr>
                                <tr>
                                     <td align=""right"" valign=""middle"" height=""5""></td>
                                     <td align=""left"" valign=""middle"" height=""5""></td>
                                </tr>
                                <tr>
                                     <td height=""22"" align=""right"" valign=""middle"" style=""padding-right:13px;"">
                                        ");
            
            #line default
            #line hidden
            
            #line 527 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                3246,
                569,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 527 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Caption "Sender Address" for the row holding SenderAddressTextBox. It spans 3815 through
        /// 3897.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblSenderAddress() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 3815 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 3821 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 3823 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.LblSenderAddress = __ctrl;
            #line default
            #line hidden
            
            #line 3824 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 3825 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 3826 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "LblSenderAddress";
            #line default
            #line hidden
            
            #line 3827 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Text = "Sender Address";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                3815,
                82,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 3827 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the sender address caption cell and opens the input cell that holds the address
        /// box and its four checking controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control11() {
            System.Web.UI.LiteralControl __ctrl;
            #line 530 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 533 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                     </td>
                                     <td align=""left"" valign=""middle"">
                                            ");
            
            #line default
            #line hidden
            
            #line 534 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                3897,
                162,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 534 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the sender address box, which two validators check: RFSenderAddrValidator for
        /// presence and REEmailAddressValidator for format. Both find it by the ID
        /// "SenderAddressTextBox".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlSenderAddressTextBox() {
            System.Web.UI.WebControls.TextBox __ctrl;
            #line 4059 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 4066 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line default
            #line hidden
            
            #line 4068 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.SenderAddressTextBox = __ctrl;
            #line default
            #line hidden
            
            #line 4069 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 4070 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 4071 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Two validators refer to this exact string through ControlToValidate. Renaming it
            // requires updating both.
            __ctrl.ID = "SenderAddressTextBox";
            #line default
            #line hidden
            
            #line 4072 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.MaxLength = 50;
            #line default
            #line hidden
            
            #line 4073 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.CssClass = "TextBoxes11";
            #line default
            #line hidden
            
            #line 4074 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(257D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                4059,
                171,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 4074 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Whitespace between SenderAddressTextBox and RFSenderAddrValidator, spanning 4230 + 46 =
        /// 4276.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control12() {
            System.Web.UI.LiteralControl __ctrl;
            #line 537 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 540 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                            ");
            
            #line default
            #line hidden
            
            #line 541 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                4230,
                46,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 541 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Requires a sender address. It is needed alongside the format check because
        /// REEmailAddressValidator treats an empty box as valid, so without this validator an empty
        /// address would pass.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RequiredFieldValidator __BuildControlRFSenderAddrValidator() {
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl;
            #line 4276 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 4281 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            
            #line default
            #line hidden
            
            #line 4283 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.RFSenderAddrValidator = __ctrl;
            #line default
            #line hidden
            
            #line 4284 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 4285 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 4286 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "RFSenderAddrValidator";
            #line default
            #line hidden
            
            #line 4287 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(120D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 4288 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            #line default
            #line hidden
            
            #line 4289 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Trimmed before checking, so an address of only spaces fails here with "Please, Enter
            // Email Address".
            __ctrl.ControlToValidate = "SenderAddressTextBox";
            #line default
            #line hidden
            
            #line 4290 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ErrorMessage = "Please, Enter Email Address";
            #line default
            #line hidden
            
            #line 4291 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Attributes.Add("style", "text-align:left;position: static;");
            #line default
            #line hidden
            
            #line 4292 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.SetFocusOnError = true;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                4276,
                277,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 4292 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Whitespace between RFSenderAddrValidator and its callout, 4553 through 4599.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control13() {
            System.Web.UI.LiteralControl __ctrl;
            #line 545 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 548 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                            ");
            
            #line default
            #line hidden
            
            #line 549 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                4553,
                46,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 549 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Shows RFSenderAddrValidator's message as a popup beside the sender address box. It is
        /// exposed as ValidatorSenderAddr.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.ValidatorCalloutExtender __BuildControlValidatorSenderAddr() {
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl;
            #line 4599 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 4604 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new AjaxControlToolkit.ValidatorCalloutExtender();
            
            #line default
            #line hidden
            
            #line 4606 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.ValidatorSenderAddr = __ctrl;
            #line default
            #line hidden
            
            #line 4607 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 4608 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 4609 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "ValidatorSenderAddr";
            #line default
            #line hidden
            
            #line 4610 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Must name the required-field validator's ID exactly. ValidatorEmailAddress targets
            // the format validator separately, so each failure gets its own popup.
            __ctrl.TargetControlID = "RFSenderAddrValidator";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                4599,
                143,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 4610 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Whitespace between the required-address callout and the format validator, 4742 through
        /// 4788.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control14() {
            System.Web.UI.LiteralControl __ctrl;
            #line 552 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 555 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                            ");
            
            #line default
            #line hidden
            
            #line 556 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                4742,
                46,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 556 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Checks the format of a non-empty sender address. An empty box skips this check and is
        /// left to RFSenderAddrValidator. A match only counts when it covers the whole value, so
        /// text with extra characters around a valid address still fails.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RegularExpressionValidator __BuildControlREEmailAddressValidator() {
            System.Web.UI.WebControls.RegularExpressionValidator __ctrl;
            #line 4788 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 4793 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            
            #line default
            #line hidden
            
            #line 4795 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.REEmailAddressValidator = __ctrl;
            #line default
            #line hidden
            
            #line 4796 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 4797 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 4798 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "REEmailAddressValidator";
            #line default
            #line hidden
            
            #line 4799 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ControlToValidate = "SenderAddressTextBox";
            #line default
            #line hidden
            
            #line 4800 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Shown through ValidatorEmailAddress, distinct from the "Please, Enter Email Address"
            // message of the required check.
            __ctrl.ErrorMessage = "Invalid Email Address";
            #line default
            #line hidden
            
            #line 4801 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            #line default
            #line hidden
            
            #line 4802 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ValidationExpression = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            #line default
            #line hidden
            
            #line 4803 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // On a format failure, focus returns to the sender address box, the same box the
            // required check focuses.
            __ctrl.SetFocusOnError = true;
            #line default
            #line hidden
            // Spans 4788 + 392 = 5180, the longest validator definition in the form.
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                4788,
                392,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 4803 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Whitespace between the format validator and its callout, 5180 through 5226.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control15() {
            System.Web.UI.LiteralControl __ctrl;
            #line 559 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 562 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                            ");
            
            #line default
            #line hidden
            
            #line 563 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                5180,
                46,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 563 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Popup for the format check, exposed as ValidatorEmailAddress. Its trace record runs 5226
        /// + 147 = 5373.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.ValidatorCalloutExtender __BuildControlValidatorEmailAddress() {
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl;
            #line 5226 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 5231 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new AjaxControlToolkit.ValidatorCalloutExtender();
            
            #line default
            #line hidden
            
            #line 5233 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.ValidatorEmailAddress = __ctrl;
            #line default
            #line hidden
            
            #line 5234 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 5235 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 5236 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "ValidatorEmailAddress";
            #line default
            #line hidden
            
            #line 5237 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Targets REEmailAddressValidator, so this popup appears only when a non-empty address
            // has the wrong format.
            __ctrl.TargetControlID = "REEmailAddressValidator";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                5226,
                147,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 5237 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the sender address cell, adds a 5-pixel spacer row, and opens the caption cell
        /// for the password row. It covers 5373 through 5949.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control16() {
            System.Web.UI.LiteralControl __ctrl;
            #line 566 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 569 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"                                             
                                      </td>
                                </tr>
                                <tr>
                                     <td align=""right"" valign=""middle"" height=""5""></td>
                                     <td align=""left"" valign=""middle"" height=""5""></td>
                                </tr>
                                <tr>
                                     <td height=""22"" align=""right"" valign=""middle"" style=""padding-right:13px;"">
                                        ");
            
            #line default
            #line hidden
            
            #line 580 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                5373,
                576,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 580 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Caption "Sender Password" for the row holding SenderPasswordTextBox.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblSenderPassword() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 5949 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 5955 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 5957 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.LblSenderPassword = __ctrl;
            #line default
            #line hidden
            
            #line 5958 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 5959 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 5960 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "LblSenderPassword";
            #line default
            #line hidden
            
            #line 5961 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Text = "Sender Password";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                5949,
                84,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 5961 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the password caption cell and opens its input cell, 6033 through 6195.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control17() {
            System.Web.UI.LiteralControl __ctrl;
            #line 583 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 586 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                     </td>
                                     <td align=""left"" valign=""middle"">
                                            ");
            
            #line default
            #line hidden
            
            #line 587 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                6033,
                162,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 587 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the sender password box, exposed as SenderPasswordTextBox and checked by
        /// RFPasswordValidator.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlSenderPasswordTextBox() {
            System.Web.UI.WebControls.TextBox __ctrl;
            #line 6195 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 6202 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line default
            #line hidden
            
            #line 6204 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.SenderPasswordTextBox = __ctrl;
            #line default
            #line hidden
            
            #line 6205 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 6206 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 6207 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "SenderPasswordTextBox";
            #line default
            #line hidden
            
            #line 6208 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Password mode renders an input of type password and does not write the current Text
            // back into the page. After any response that re-renders this panel, the box is empty
            // again.
            __ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            #line default
            #line hidden
            
            #line 6209 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Like the other boxes, the 50-character limit applies in the browser through the
            // maxlength attribute.
            __ctrl.MaxLength = 50;
            #line default
            #line hidden
            
            #line 6210 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.CssClass = "TextBoxes11";
            #line default
            #line hidden
            
            #line 6211 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(257D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                6195,
                192,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 6211 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Whitespace between the password box and its validator, covering 6387 through 6478.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control18() {
            System.Web.UI.LiteralControl __ctrl;
            #line 590 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 593 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"                                             
                                            ");
            
            #line default
            #line hidden
            
            #line 594 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                6387,
                91,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 594 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Requires a password before a validating postback proceeds. Because the password box is
        /// emptied whenever the panel is re-rendered, pressing OK after such a refresh fails here
        /// until the password is typed again.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RequiredFieldValidator __BuildControlRFPasswordValidator() {
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl;
            #line 6478 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 6483 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.RequiredFieldValidator();
            
            #line default
            #line hidden
            
            #line 6485 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.RFPasswordValidator = __ctrl;
            #line default
            #line hidden
            
            #line 6486 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 6487 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 6488 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "RFPasswordValidator";
            #line default
            #line hidden
            
            #line 6489 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(120D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 6490 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            #line default
            #line hidden
            
            #line 6491 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Finds the box by the string "SenderPasswordTextBox", which must match that control's
            // ID.
            __ctrl.ControlToValidate = "SenderPasswordTextBox";
            #line default
            #line hidden
            
            #line 6492 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ErrorMessage = "Please, Enter Password";
            #line default
            #line hidden
            
            #line 6493 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Attributes.Add("style", "text-align:left;position: static;");
            #line default
            #line hidden
            
            #line 6494 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.SetFocusOnError = true;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                6478,
                271,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 6494 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Whitespace between RFPasswordValidator and its callout, 6749 through 6795.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control19() {
            System.Web.UI.LiteralControl __ctrl;
            #line 597 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 600 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                            ");
            
            #line default
            #line hidden
            
            #line 601 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                6749,
                46,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 601 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Popup for a missing password, exposed as ValidatorSenderPassword.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.ValidatorCalloutExtender __BuildControlValidatorSenderPassword() {
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl;
            #line 6795 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 6800 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new AjaxControlToolkit.ValidatorCalloutExtender();
            
            #line default
            #line hidden
            
            #line 6802 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.ValidatorSenderPassword = __ctrl;
            #line default
            #line hidden
            
            #line 6803 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 6804 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 6805 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "ValidatorSenderPassword";
            #line default
            #line hidden
            
            #line 6806 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Targets RFPasswordValidator by ID. The trace span 6795 + 145 = 6940 leads directly
            // into the next layout literal.
            __ctrl.TargetControlID = "RFPasswordValidator";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                6795,
                145,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 6806 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the password cell and row, adds the third 5-pixel spacer row, and opens the
        /// caption cell for the port.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control20() {
            System.Web.UI.LiteralControl __ctrl;
            #line 605 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 608 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                      </td>                                      
                                </tr>    
                                 <tr>
                                     <td align=""right"" valign=""middle"" height=""5""></td>
                                     <td align=""left"" valign=""middle"" height=""5""></td>
                                </tr>
                                <tr>
                                     <td height=""22"" align=""right"" valign=""middle"" style=""padding-right:13px;"">
                                        ");
            
            #line default
            #line hidden
            
            #line 619 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                6940,
                574,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 619 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Caption "SMTP Server Port" stored in the lblServerPort field, which begins with a
        /// lowercase letter unlike the other caption fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblServerPort() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 7514 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 7520 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 7522 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.lblServerPort = __ctrl;
            #line default
            #line hidden
            
            #line 7523 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 7524 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 7525 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "lblServerPort";
            #line default
            #line hidden
            
            #line 7526 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Text = "SMTP Server Port";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                7514,
                127,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 7526 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the port caption cell and opens the port input cell. The trace span is 7641 + 205
        /// = 7846.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control21() {
            System.Web.UI.LiteralControl __ctrl;
            #line 622 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 625 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                     </td>
                                     <td align=""left"" valign=""middle"">
                                         
                                            ");
            
            #line default
            #line hidden
            
            #line 628 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                7641,
                205,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 628 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the port box, exposed as ServerPortText. It is checked only by IntegerValidator,
        /// and no required-field validator points at it, so an empty port passes validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlServerPortText() {
            System.Web.UI.WebControls.TextBox __ctrl;
            #line 7846 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 7851 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line default
            #line hidden
            
            #line 7853 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.ServerPortText = __ctrl;
            #line default
            #line hidden
            
            #line 7854 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 7855 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 7856 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "ServerPortText";
            #line default
            #line hidden
            
            #line 7857 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Allows up to 50 characters even though the value is checked as an integer. Digits
            // that overflow a 32-bit integer are rejected by IntegerValidator rather than by this
            // limit.
            __ctrl.MaxLength = 50;
            #line default
            #line hidden
            
            #line 7858 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.CssClass = "TextBoxes11";
            #line default
            #line hidden
            
            #line 7859 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(257D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                7846,
                164,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 7859 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Whitespace between the port box and IntegerValidator, 8010 through 8054.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control22() {
            System.Web.UI.LiteralControl __ctrl;
            #line 631 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 634 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@" 
                                         ");
            
            #line default
            #line hidden
            
            #line 635 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                8010,
                44,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 635 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Checks that a non-empty port parses as an integer. Worked cases: "587" passes, "25a"
        /// fails, "-5" passes because the check is for type only, and "99999999999" fails because
        /// it does not fit a 32-bit integer. An empty box is skipped and passes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CompareValidator __BuildControlIntegerValidator() {
            System.Web.UI.WebControls.CompareValidator __ctrl;
            #line 8054 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 8059 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.CompareValidator();
            
            #line default
            #line hidden
            
            #line 8061 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.IntegerValidator = __ctrl;
            #line default
            #line hidden
            
            #line 8062 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 8063 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 8064 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "IntegerValidator";
            #line default
            #line hidden
            
            #line 8065 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // DataTypeCheck compares against no other value, so ValueToCompare and
            // ControlToCompare are left unset.
            __ctrl.Operator = System.Web.UI.WebControls.ValidationCompareOperator.DataTypeCheck;
            #line default
            #line hidden
            
            #line 8066 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Type = System.Web.UI.WebControls.ValidationDataType.Integer;
            #line default
            #line hidden
            
            #line 8067 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ControlToValidate = "ServerPortText";
            #line default
            #line hidden
            
            #line 8068 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Shown by the ValidateServerPortInteger callout when the port is not a whole number.
            __ctrl.ErrorMessage = "Invalid Port number";
            #line default
            #line hidden
            
            #line 8069 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.None;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                8054,
                235,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 8069 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Whitespace between IntegerValidator and its callout, 8289 through 8335.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control23() {
            System.Web.UI.LiteralControl __ctrl;
            #line 638 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 641 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"   
                                         ");
            
            #line default
            #line hidden
            
            #line 642 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                8289,
                46,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 642 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Popup for an invalid port, exposed as ValidateServerPortInteger.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.ValidatorCalloutExtender __BuildControlValidateServerPortInteger() {
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl;
            #line 8335 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 8340 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new AjaxControlToolkit.ValidatorCalloutExtender();
            
            #line default
            #line hidden
            
            #line 8342 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.ValidateServerPortInteger = __ctrl;
            #line default
            #line hidden
            
            #line 8343 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 8344 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 8345 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "ValidateServerPortInteger";
            #line default
            #line hidden
            
            #line 8346 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Targets IntegerValidator by ID. It is the only port popup, since the port has no
            // required-field check.
            __ctrl.TargetControlID = "IntegerValidator";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                8335,
                144,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 8346 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the port cell and row and opens the caption cell for Use SSL. Unlike the earlier
        /// rows, no 5-pixel spacer row precedes this one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control24() {
            System.Web.UI.LiteralControl __ctrl;
            #line 645 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 648 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"                                
                                      </td>                                      
                                </tr>
                                   <tr>
                                     <td height=""22"" align=""right"" valign=""middle"" style=""padding-right:13px;"">
                                        ");
            
            #line default
            #line hidden
            
            #line 656 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                8479,
                350,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 656 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Caption "Use SSL" for the check box row, exposed as Label1. It spans 8829 + 65 = 8894.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLabel1() {
            System.Web.UI.WebControls.Label __ctrl;
            #line 8829 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 8834 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 8836 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.Label1 = __ctrl;
            #line default
            #line hidden
            
            #line 8837 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 8838 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 8839 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "Label1";
            #line default
            #line hidden
            
            #line 8840 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Text = "Use SSL";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                8829,
                65,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 8840 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the Use SSL caption cell and opens the cell holding chkUseSSL.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control25() {
            System.Web.UI.LiteralControl __ctrl;
            #line 659 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 662 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"
                                     </td>
                                     <td align=""left"" valign=""middle"">
                                            ");
            
            #line default
            #line hidden
            
            #line 663 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                8894,
                162,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 663 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the SSL check box, exposed as chkUseSSL. No Text or Checked value is set, so it
        /// renders unchecked with no caption of its own and relies on Label1. It has no validator.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchkUseSSL() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            #line 9056 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 9061 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 9063 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.chkUseSSL = __ctrl;
            #line default
            #line hidden
            
            #line 9064 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 9065 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 9066 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "chkUseSSL";
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                9056,
                60,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 9066 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the check box cell, the nested field table and the field row. It then opens a
        /// 44-pixel button row containing a 70%-wide table whose first right-aligned cell holds the
        /// reset buttons.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control26() {
            System.Web.UI.LiteralControl __ctrl;
            #line 665 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 668 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"   
                                      </td>                                      
                                </tr>                               
                               </table> 
                            </td>
                        </tr>
                        
                         <tr>
                            <td align=""center"" colspan=""2"" valign=""middle"" height=""44"">
                                <table width=""70%"" border=""0"" cellspacing=""0"" cellpadding=""0"">
                                    <tr>
                                        <td align=""right"">
                                            ");
            
            #line default
            #line hidden
            
            #line 685 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                9116,
                654,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 685 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the visible Reset image button, exposed as ResetButton, and routes its click to
        /// ResetButton_Click in the base class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlResetButton() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            #line 9770 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 9775 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            
            #line default
            #line hidden
            
            #line 9777 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.ResetButton = __ctrl;
            #line default
            #line hidden
            
            #line 9778 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 9779 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 9780 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "ResetButton";
            #line default
            #line hidden
            
            #line 9781 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Attributes.Add("alt", "Reset");
            #line default
            #line hidden
            
            #line 9782 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 9783 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 9784 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Attributes.Add("border", "0");
            #line default
            #line hidden
            
            #line 9785 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // With validation off, Reset posts back even when required fields are empty or
            // malformed. Otherwise client-side validators would block the postback and show
            // callouts instead.
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            
            #line 9787 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // ImageClickEventHandler carries the click coordinates. ResetButton_Click also has to
            // bind to the plain EventHandler used by ResetButton1, so its second parameter must be
            // EventArgs, which accepts the derived ImageClickEventArgs through delegate
            // contravariance.
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.ResetButton_Click);
            #line default
            #line hidden
            // Spans 9770 + 166 = 9936, where the whitespace literal before ResetButton1 begins.
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                9770,
                166,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 9787 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control27() {
            System.Web.UI.LiteralControl __ctrl;
            #line 688 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 691 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Whitespace between the two reset buttons, 9936 through 9984.
            __ctrl = new System.Web.UI.LiteralControl(@"  
                                            ");
            
            #line default
            #line hidden
            
            #line 692 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                9936,
                48,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 692 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates a second Reset button, a text Button exposed as ResetButton1. It shares
        /// ResetButton_Click with the image button but is hidden.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlResetButton1() {
            System.Web.UI.WebControls.Button __ctrl;
            #line 9984 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 9989 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.Button();
            
            #line default
            #line hidden
            
            #line 9991 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.ResetButton1 = __ctrl;
            #line default
            #line hidden
            
            #line 9992 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 9993 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 9994 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "ResetButton1";
            #line default
            #line hidden
            
            #line 9995 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Text = "Reset";
            #line default
            #line hidden
            
            #line 9996 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Like the image Reset button, it skips validation so a reset is not blocked by empty
            // or invalid fields.
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            
            #line 9997 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(73D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 9998 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // A control with Visible false is not rendered at all, so the page shows only the
            // image Reset button. Setting this to true would show both, side by side in the same
            // cell.
            __ctrl.Visible = false;
            #line default
            #line hidden
            
            #line 9999 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Uses the plain EventHandler delegate, which is why ResetButton_Click must take
            // EventArgs rather than ImageClickEventArgs.
            __ctrl.Click += new System.EventHandler(this.ResetButton_Click);
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                9984,
                192,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 9999 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the reset cell and opens the right-aligned cell for the OK button, 10176 through
        /// 10372.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control28() {
            System.Web.UI.LiteralControl __ctrl;
            #line 695 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 698 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"   
                                        </td>                                        
                                        <td align=""right"">
                                            ");
            
            #line default
            #line hidden
            
            #line 699 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                10176,
                196,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 699 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the OK image button, exposed as OKButton. Because CausesValidation keeps its
        /// default of true, clicking it runs every validator in the form. In the browser, a failure
        /// stops the postback and shows the matching callouts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlOKButton() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            #line 10372 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 10377 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            
            #line default
            #line hidden
            
            #line 10379 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.OKButton = __ctrl;
            #line default
            #line hidden
            
            #line 10380 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 10381 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 10382 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "OKButton";
            #line default
            #line hidden
            
            #line 10383 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Attributes.Add("alt", "OK");
            #line default
            #line hidden
            
            #line 10384 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 10385 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 10386 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Attributes.Add("border", "0");
            #line default
            #line hidden
            
            #line 10387 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // On the server, the Click handler still runs after validation fails, so
            // OKButton_Click learns whether the fields passed from Page.IsValid rather than from
            // the event firing.
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.OKButton_Click);
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                10372,
                133,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 10387 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the OK cell, adds a 5-pixel gap cell, and opens the left-aligned cell for Cancel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control29() {
            System.Web.UI.LiteralControl __ctrl;
            #line 702 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 705 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"                                             
                                        </td>
                                        <td width=""5px""></td>
                                        <td align=""left"">
                                            ");
            
            #line default
            #line hidden
            
            #line 706 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                10505,
                260,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 706 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the Cancel image button, exposed as CancelButton, with its click routed to
        /// CancelButton_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlCancelButton() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            #line 10765 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 10770 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            
            #line default
            #line hidden
            
            #line 10772 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            this.CancelButton = __ctrl;
            #line default
            #line hidden
            
            #line 10773 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            
            #line 10774 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 10775 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "CancelButton";
            #line default
            #line hidden
            
            #line 10776 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Attributes.Add("alt", "Cancel");
            #line default
            #line hidden
            
            #line 10777 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 10778 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);
            #line default
            #line hidden
            
            #line 10779 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Attributes.Add("border", "0");
            #line default
            #line hidden
            
            #line 10780 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // Cancel skips validation so it can post back from a half-filled or invalid form.
            __ctrl.CausesValidation = false;
            #line default
            #line hidden
            
            #line 10782 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.CancelButton_Click);
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                10765,
                169,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 10782 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Closes the button table, the form box and the outer layout table. It ends at 10934 + 347
        /// = 11281, leaving 43 characters up to 11324 for the closing template and panel tags.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control30() {
            System.Web.UI.LiteralControl __ctrl;
            #line 709 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 712 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@"  
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>                       
                  
                    </table>
                </td>
              </tr>
          </table>
        ");
            
            #line default
            #line hidden
            
            #line 722 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                10934,
                347,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 722 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// The body of UpdatePanel1's content template. It runs when the panel instantiates its
        /// template, and appends 51 children to the container in document order: 26 layout literals
        /// alternating with 25 server controls. The odd-numbered locals are always literals and the
        /// even-numbered ones the labels, boxes, validators, callouts and buttons. Because literals
        /// hold unclosed markup that the next literal finishes, reordering or dropping any call
        /// breaks the rendered table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control4(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1;
            System.Web.UI.WebControls.Label __ctrl2;
            System.Web.UI.LiteralControl __ctrl3;
            System.Web.UI.WebControls.Label __ctrl4;
            System.Web.UI.LiteralControl __ctrl5;
            System.Web.UI.WebControls.TextBox __ctrl6;
            System.Web.UI.LiteralControl __ctrl7;
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl8;
            System.Web.UI.LiteralControl __ctrl9;
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl10;
            System.Web.UI.LiteralControl __ctrl11;
            System.Web.UI.WebControls.Label __ctrl12;
            System.Web.UI.LiteralControl __ctrl13;
            System.Web.UI.WebControls.TextBox __ctrl14;
            System.Web.UI.LiteralControl __ctrl15;
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl16;
            System.Web.UI.LiteralControl __ctrl17;
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl18;
            System.Web.UI.LiteralControl __ctrl19;
            System.Web.UI.WebControls.RegularExpressionValidator __ctrl20;
            System.Web.UI.LiteralControl __ctrl21;
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl22;
            System.Web.UI.LiteralControl __ctrl23;
            System.Web.UI.WebControls.Label __ctrl24;
            System.Web.UI.LiteralControl __ctrl25;
            System.Web.UI.WebControls.TextBox __ctrl26;
            System.Web.UI.LiteralControl __ctrl27;
            System.Web.UI.WebControls.RequiredFieldValidator __ctrl28;
            System.Web.UI.LiteralControl __ctrl29;
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl30;
            System.Web.UI.LiteralControl __ctrl31;
            System.Web.UI.WebControls.Label __ctrl32;
            System.Web.UI.LiteralControl __ctrl33;
            System.Web.UI.WebControls.TextBox __ctrl34;
            System.Web.UI.LiteralControl __ctrl35;
            System.Web.UI.WebControls.CompareValidator __ctrl36;
            System.Web.UI.LiteralControl __ctrl37;
            AjaxControlToolkit.ValidatorCalloutExtender __ctrl38;
            System.Web.UI.LiteralControl __ctrl39;
            System.Web.UI.WebControls.Label __ctrl40;
            System.Web.UI.LiteralControl __ctrl41;
            System.Web.UI.WebControls.CheckBox __ctrl42;
            System.Web.UI.LiteralControl __ctrl43;
            System.Web.UI.WebControls.ImageButton __ctrl44;
            System.Web.UI.LiteralControl __ctrl45;
            System.Web.UI.WebControls.Button __ctrl46;
            System.Web.UI.LiteralControl __ctrl47;
            System.Web.UI.WebControls.ImageButton __ctrl48;
            System.Web.UI.LiteralControl __ctrl49;
            System.Web.UI.WebControls.ImageButton __ctrl50;
            System.Web.UI.LiteralControl __ctrl51;
            // The first child opens the layout table. Every field such as ServerNameTextBox is
            // assigned only inside these builder calls, so those fields stay null until this
            // method has run.
            __ctrl1 = this.__BuildControl__control5();
            // One parser accessor is reused for all 51 appends. Each AddParsedSubObject call adds
            // to the end of the container's controls, so call order equals render order.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl2 = this.__BuildControlLblServerConfigHeader();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl3 = this.__BuildControl__control6();
            __parser.AddParsedSubObject(__ctrl3);
            __ctrl4 = this.__BuildControlLblServerName();
            __parser.AddParsedSubObject(__ctrl4);
            __ctrl5 = this.__BuildControl__control7();
            __parser.AddParsedSubObject(__ctrl5);
            __ctrl6 = this.__BuildControlServerNameTextBox();
            __parser.AddParsedSubObject(__ctrl6);
            __ctrl7 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__ctrl7);
            // Each validator is added directly after the literal that follows its text box, and
            // its callout right after it. This keeps the three together in the same table cell.
            __ctrl8 = this.__BuildControlRFServerNameValidator();
            __parser.AddParsedSubObject(__ctrl8);
            __ctrl9 = this.__BuildControl__control9();
            __parser.AddParsedSubObject(__ctrl9);
            __ctrl10 = this.__BuildControlValidatorServerName();
            __parser.AddParsedSubObject(__ctrl10);
            __ctrl11 = this.__BuildControl__control10();
            __parser.AddParsedSubObject(__ctrl11);
            __ctrl12 = this.__BuildControlLblSenderAddress();
            __parser.AddParsedSubObject(__ctrl12);
            __ctrl13 = this.__BuildControl__control11();
            __parser.AddParsedSubObject(__ctrl13);
            __ctrl14 = this.__BuildControlSenderAddressTextBox();
            __parser.AddParsedSubObject(__ctrl14);
            __ctrl15 = this.__BuildControl__control12();
            __parser.AddParsedSubObject(__ctrl15);
            __ctrl16 = this.__BuildControlRFSenderAddrValidator();
            __parser.AddParsedSubObject(__ctrl16);
            __ctrl17 = this.__BuildControl__control13();
            __parser.AddParsedSubObject(__ctrl17);
            __ctrl18 = this.__BuildControlValidatorSenderAddr();
            __parser.AddParsedSubObject(__ctrl18);
            __ctrl19 = this.__BuildControl__control14();
            __parser.AddParsedSubObject(__ctrl19);
            // The format validator is appended after the required-address pair, so both sit in the
            // sender address cell and each has its own callout.
            __ctrl20 = this.__BuildControlREEmailAddressValidator();
            __parser.AddParsedSubObject(__ctrl20);
            __ctrl21 = this.__BuildControl__control15();
            __parser.AddParsedSubObject(__ctrl21);
            __ctrl22 = this.__BuildControlValidatorEmailAddress();
            __parser.AddParsedSubObject(__ctrl22);
            __ctrl23 = this.__BuildControl__control16();
            __parser.AddParsedSubObject(__ctrl23);
            __ctrl24 = this.__BuildControlLblSenderPassword();
            __parser.AddParsedSubObject(__ctrl24);
            __ctrl25 = this.__BuildControl__control17();
            __parser.AddParsedSubObject(__ctrl25);
            __ctrl26 = this.__BuildControlSenderPasswordTextBox();
            __parser.AddParsedSubObject(__ctrl26);
            __ctrl27 = this.__BuildControl__control18();
            __parser.AddParsedSubObject(__ctrl27);
            __ctrl28 = this.__BuildControlRFPasswordValidator();
            __parser.AddParsedSubObject(__ctrl28);
            __ctrl29 = this.__BuildControl__control19();
            __parser.AddParsedSubObject(__ctrl29);
            __ctrl30 = this.__BuildControlValidatorSenderPassword();
            __parser.AddParsedSubObject(__ctrl30);
            __ctrl31 = this.__BuildControl__control20();
            __parser.AddParsedSubObject(__ctrl31);
            __ctrl32 = this.__BuildControllblServerPort();
            __parser.AddParsedSubObject(__ctrl32);
            __ctrl33 = this.__BuildControl__control21();
            __parser.AddParsedSubObject(__ctrl33);
            __ctrl34 = this.__BuildControlServerPortText();
            __parser.AddParsedSubObject(__ctrl34);
            __ctrl35 = this.__BuildControl__control22();
            __parser.AddParsedSubObject(__ctrl35);
            // IntegerValidator is the only validator on the port row; no required-field validator
            // is added for ServerPortText.
            __ctrl36 = this.__BuildControlIntegerValidator();
            __parser.AddParsedSubObject(__ctrl36);
            __ctrl37 = this.__BuildControl__control23();
            __parser.AddParsedSubObject(__ctrl37);
            __ctrl38 = this.__BuildControlValidateServerPortInteger();
            __parser.AddParsedSubObject(__ctrl38);
            __ctrl39 = this.__BuildControl__control24();
            __parser.AddParsedSubObject(__ctrl39);
            __ctrl40 = this.__BuildControlLabel1();
            __parser.AddParsedSubObject(__ctrl40);
            __ctrl41 = this.__BuildControl__control25();
            __parser.AddParsedSubObject(__ctrl41);
            __ctrl42 = this.__BuildControlchkUseSSL();
            __parser.AddParsedSubObject(__ctrl42);
            __ctrl43 = this.__BuildControl__control26();
            __parser.AddParsedSubObject(__ctrl43);
            // The button row order is ResetButton, hidden ResetButton1, OKButton, CancelButton,
            // matching their cells from left to right.
            __ctrl44 = this.__BuildControlResetButton();
            __parser.AddParsedSubObject(__ctrl44);
            __ctrl45 = this.__BuildControl__control27();
            __parser.AddParsedSubObject(__ctrl45);
            __ctrl46 = this.__BuildControlResetButton1();
            __parser.AddParsedSubObject(__ctrl46);
            __ctrl47 = this.__BuildControl__control28();
            __parser.AddParsedSubObject(__ctrl47);
            __ctrl48 = this.__BuildControlOKButton();
            __parser.AddParsedSubObject(__ctrl48);
            __ctrl49 = this.__BuildControl__control29();
            __parser.AddParsedSubObject(__ctrl49);
            __ctrl50 = this.__BuildControlCancelButton();
            __parser.AddParsedSubObject(__ctrl50);
            // The last literal closes every table opened since __BuildControl__control5, so it
            // must stay the final append.
            __ctrl51 = this.__BuildControl__control30();
            __parser.AddParsedSubObject(__ctrl51);
        }
        
        /// <summary>
        /// Creates the UpdatePanel that holds the whole form, so postbacks from its buttons can
        /// refresh just this region. Its content is supplied as a template rather than built here;
        /// the form's controls are created when the panel instantiates that template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel __ctrl;
            #line 428 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 433 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.UpdatePanel();
            
            #line default
            #line hidden
            
            #line 433 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // The UpdatePanel1 field is assigned right after construction, before the template and
            // ID are set.
            this.UpdatePanel1 = __ctrl;
            #line default
            #line hidden
            
            #line 434 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 434 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            // CompiledTemplateBuilder wraps __BuildControl__control4 as an ITemplate. Each time
            // the panel instantiates its content, that method runs with the panel's content
            // container as its argument.
            __ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(this.__BuildControl__control4);
            
            #line default
            #line hidden
            
            #line 434 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.ID = "UpdatePanel1";
            #line default
            #line hidden
            // The panel spans 858 + 10466 = 11324, covering every form control from 935 to 11281
            // plus its own tags.
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                858,
                10466,
                false};
            __PageInspector_SetTraceData(_parameters);
            #line 758 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Emits the closing of the div opened by __BuildControl__control3. It spans 11324 + 17 =
        /// 11341, directly after the panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control31() {
            System.Web.UI.LiteralControl __ctrl;
            #line 3 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            
            #line default
            #line hidden
            
            #line 728 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl = new System.Web.UI.LiteralControl(@" 
    
</div>
");
            
            #line default
            #line hidden
            
            #line 733 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            __ctrl.TemplateControl = this;
            #line default
            #line hidden
            object[] _parameters = new object[] {
                __ctrl,
                "~/EmailConnector/EmailServerConfiguration.aspx",
                11324,
                17,
                true};
            __PageInspector_SetTraceData(_parameters);
            #line 3 "C:\Ag_manager_new\Ag_manager\EmailConnector\EmailServerConfiguration.aspx"
            return __ctrl;
            #line default
            #line hidden
        }
        
        /// <summary>
        /// The body of the "ContentPlaceHolder3" content, run when the master page instantiates it.
        /// It appends three children in order: the opening div literal, UpdatePanel1, and the
        /// closing literal. The local names __ctrl1, __ctrl12 and __ctrl43 are used as they stand.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent3(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl __ctrl1;
            System.Web.UI.UpdatePanel __ctrl12;
            System.Web.UI.LiteralControl __ctrl43;
            __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // The panel is appended here, but its form controls do not exist yet. They appear only
            // once the panel instantiates its content template.
            __ctrl12 = this.__BuildControlUpdatePanel1();
            __parser.AddParsedSubObject(__ctrl12);
            __ctrl43 = this.__BuildControl__control31();
            __parser.AddParsedSubObject(__ctrl43);
        }
        
        /// <summary>
        /// Applies the page-level settings and registers both content templates on the page passed
        /// in, which FrameworkInitialize always passes as this. The page itself receives only a
        /// whitespace literal; the master page supplies the visible layout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(emailconnector_emailserverconfiguration_aspx __ctrl) {
            // Must be set before the master page is applied. The content templates below are
            // matched to that master's placeholders by ID, and each ID must exist there.
            __ctrl.MasterPageFile = "~/MasterPage/MasterPage.master";
            __ctrl.EnableViewStateMac = true;
            __ctrl.EnableEventValidation = false;
            __ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            // Runs the overridable culture hook during tree building, before the content templates
            // are registered, so any culture it sets is in place when those templates later create
            // controls.
            this.InitializeCulture();
            // Content for the master's "head" placeholder, built lazily by __BuildControlContent1.
            this.AddContentTemplate("head", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent1));
            // Content for the master's "ContentPlaceHolder3", built lazily by
            // __BuildControlContent3. A placeholder ID that does not exist in the master makes the
            // page fail to load.
            this.AddContentTemplate("ContentPlaceHolder3", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent3));
            // Only whitespace is added directly to the page, which a page with a master page
            // allows outside its content regions.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"

"));
        }
        
        /// <summary>
        /// Called by the page framework before the page lifecycle begins. The base version runs
        /// first, then the tree is built, and finally the shared file dependencies are registered
        /// for this request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            // Registers the shared list built by the first constructor, so the response's cache
            // dependencies follow changes to the twelve files listed there.
            this.AddWrappedFileDependencies(global::ASP.emailconnector_emailserverconfiguration_aspx.__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed integer instead of computing one. The page framework uses this value as
        /// part of its view state handling for this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1637324178;
        }
        
        /// <summary>
        /// The IHttpHandler entry point for each request. It adds nothing to the base page's
        /// processing, which runs the full page lifecycle, including FrameworkInitialize.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        /// <summary>
        /// Initialized once when the type is first used, so the reflection lookup costs nothing on
        /// later requests. It stays null when the trace helper cannot be found, and every
        /// __PageInspector_SetTraceData call then returns without doing anything.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
    }
}
