namespace ASP {
    using System;
    using System.ComponentModel;
    using System.Data.SqlTypes;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Configuration;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Profile;
    using Infragistics.Web.UI.GridControls;
    using Infragistics.Web.UI.ListControls;
    using Infragistics.Web.UI.NavigationControls;
    using LWBusinessLayer;
    using Infragistics.Web.UI.EditorControls;
    using AjaxControlToolkit;
    
    
    /// <summary>
    /// resultsentry_multicomponent_ascx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class resultsentry_multicomponent_ascx : global::ResultsEntry_MultiComponent {
        /// <summary>
        /// Static, so every instance in the AppDomain shares it. It is false until the first
        /// constructor has loaded the string resource, then true, so later instances reuse
        /// __stringResource instead of reading the resource again.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the object returned by ReadStringResource. FrameworkInitialize passes it to
        /// SetStringResourcePointer, and __Render__control1 then writes byte ranges of it with
        /// WriteUTF8ResourceString. It is null until the first instance has been constructed.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Sets the app-relative path the framework uses to resolve relative URLs for this control,
        /// and loads the shared string resource on first construction. The framework constructs the
        /// control before calling FrameworkInitialize, so the resource is cached by the time
        /// FrameworkInitialize reads __stringResource.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public resultsentry_multicomponent_ascx() {
            // Relative paths such as the ~/WebExplorer/Images/Calendar.gif icon URLs below resolve
            // against this path and the application root. Changing it would change how relative
            // references inside this control are resolved.
            this.AppRelativeVirtualPath = "~/ResultsEntry/MultiComponent.ascx";
            // The resource is read only while the flag is still false, so it is normally read once
            // per AppDomain rather than once per request.
            if ((resultsentry_multicomponent_ascx.__initialized == false)) {
                resultsentry_multicomponent_ascx.__stringResource = this.ReadStringResource();
                // The flag is set after the field is assigned, so in the normal path a later
                // instance that sees true also finds __stringResource filled.
                resultsentry_multicomponent_ascx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the literal markup that opens the outer 650 pixel table and the title cell just
        /// before lblTitle. Like every literal builder in this class, it sets TemplateControl and
        /// reports the literal to the tracing helper, then returns it for __BuildControl__control2
        /// to add in sequence.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
        <table class=""TabsBackground_ResultTemplate"" width=""650px"">
            <tr>
                <td colspan=""2"" bgcolor=""#bbc6d4"" style=""padding: 10px;"" align=""left"">
                    ");
            // Setting TemplateControl ties the literal to this user control rather than to the
            // page, so anything it resolves is taken relative to this control's own location.
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(5881)), ((System.Int32)(197)), true};
            // The five-element array is the argument list for the helper's SetTraceData: the
            // control, the markup path, two integers and a flag. Literals pass true as the last
            // element and server controls pass false. The wrapper skips the call when the helper
            // method was not found.
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }

        /// <summary>
        /// Looks up a public static method on the Page Inspector trace helper type by its
        /// assembly-qualified name. Type.GetType(string) returns null instead of throwing when the
        /// type cannot be found. In that case this method returns null, and the three wrapper
        /// methods below treat null as tracing being off.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            var helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            if (helperType != null) {
                // GetMethod also returns null when no public method has this name, which turns off
                // only the wrapper that depends on that method.
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Static field initializers run once, when the type is first used, so the reflection
        /// lookup does not repeat on each request or render. Each of the three MethodInfo fields is
        /// resolved on its own, so some can be null while others are set.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Passes the argument array to the static helper. Invoke receives null as its target
        /// because the method is static. Exceptions thrown inside the helper reach the caller
        /// wrapped in TargetInvocationException.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Resolved the same way as SetTraceData. __Render__control1 calls it before each segment
        /// it writes.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Marks the start of a traced output segment on the writer. __Render__control1 pairs every
        /// call with __PageInspector_EndRenderTracing, so begin and end calls stay balanced for
        /// each segment.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Resolved once like the other helpers. When it is null, ending a traced segment is
        /// skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Closes the segment opened by the most recent begin call on the same writer. Only the
        /// writer is passed, because the begin call already supplied the path and the segment
        /// details.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the title label, stores it in the inherited lblTitle field so the code-behind can
        /// set its text, and gives it the Screen_Name CSS class. No text is assigned here, so the
        /// label renders empty until the code-behind fills it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblTitle() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // The field is assigned before any property is set, so the inherited field and the
            // tree entry are the same object, and a later change through lblTitle shows in the
            // output.
            this.lblTitle = @__ctrl;
            @__ctrl.TemplateControl = this;
            // ApplyStyleSheetSkin runs before the explicit property assignments, so the CssClass
            // and other values set here take precedence over a stylesheet-theme skin for Label.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // The ID must stay unique within this control's naming container, because the rendered
            // ClientID is derived from it.
            @__ctrl.ID = "lblTitle";
            @__ctrl.CssClass = "Screen_Name";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(6078)), ((System.Int32)(75)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Literal that closes the title row and opens the left column's nested tables, the first
        /// details row and a bold caption cell for the Analysis label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                </td>
            </tr>
            <tr>
                <td valign=""top"" align=""left"">
                    <table>
                        <tr>
                            <td align=""left"">
                                <table width=""100%"">
                                    <tr>
                                        <td align=""left"">
                                            <b>
                                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(6153)), ((System.Int32)(468)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Static caption "Analysis", stored in the inherited LblAnal field so the code-behind can
        /// change it. The analysis value itself goes into lblAnalysis in the next cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblAnal() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblAnal = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblAnal";
            // This text is written directly, not looked up from a resource, so changing the
            // caption means editing this string.
            @__ctrl.Text = "Analysis";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(6621)), ((System.Int32)(67)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Ends the bold caption with a colon, closes its cell and opens the cell that holds
        /// lblAnalysis.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":</b>
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(6688)), ((System.Int32)(157)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Value label for the analysis. Its blue text sets it apart from the black captions. It
        /// starts empty and is filled through the inherited lblAnalysis field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblAnalysis() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblAnalysis = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblAnalysis";
            // System.Drawing.Color.Blue renders as an inline colour on the element, which
            // overrides a colour given by the CSS class.
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(6845)), ((System.Int32)(72)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the analysis value cell and opens the bold caption cell for Validated in the same
        /// table row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                        <td align=""left"">
                                            <b>
                                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(6917)), ((System.Int32)(205)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Validated", paired with lblValidated in the next cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblVal() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblVal = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblVal";
            @__ctrl.Text = "Validated";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(7122)), ((System.Int32)(67)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Same shape as the literal after the Analysis caption: a colon, the bold and cell closing
        /// tags, then the opening of the value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":</b>
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(7189)), ((System.Int32)(157)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Blue value label beside the Validated caption. It stays empty until the code-behind sets
        /// it through the inherited lblValidated field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblValidated() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblValidated = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblValidated";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(7346)), ((System.Int32)(73)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the first details row and opens a second row, whose first cell holds the location
        /// code caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                    </tr>
                                    <tr>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(7419)), ((System.Int32)(237)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Location Code", the first pair in the second row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblLocCode() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblLocCode = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblLocCode";
            @__ctrl.Text = "Location Code";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(7656)), ((System.Int32)(75)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds a colon and opens the location code value cell. Unlike the first row, there is no
        /// closing bold tag here, because this caption was not opened in bold.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(7731)), ((System.Int32)(153)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Blue value label for the location code, filled through the inherited lblLocationCode
        /// field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblLocationCode() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblLocationCode = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblLocationCode";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(7884)), ((System.Int32)(76)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the location code cell and opens the units caption cell in the same row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(7960)), ((System.Int32)(152)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Units". The unit value goes into lblUnits.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblUnit() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblUnit = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblUnit";
            @__ctrl.Text = "Units";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(8112)), ((System.Int32)(64)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds a colon and opens the cell that receives lblUnits.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(8176)), ((System.Int32)(153)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Blue value label for units, the last of the four caption and value pairs that show
        /// read-only details.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblUnits() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblUnits = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblUnits";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(8329)), ((System.Int32)(69)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the location and units row. The next literal in the child list opens the start
        /// date row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                    </tr>
                                    ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(8398)), ((System.Int32)(128)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the start date row with its caption cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                    <tr>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(9259)), ((System.Int32)(147)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Start date", paired with TxtStartDate and its calendar icon.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblStartdate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblStartdate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblStartdate";
            @__ctrl.Text = "Start date";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(9406)), ((System.Int32)(74)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the start date value cell with position relative and z-index 501, one more than
        /// the 500 on the end date cell. When the start date popup drops over the end date row, the
        /// higher stacking order keeps the start row's content on top.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":
                                        </td>
                                        <td align=""left"" style=""position: relative; z-index: 501"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(9480)), ((System.Int32)(194)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Start date box, 75 pixels wide and disabled so it cannot be typed into. Its value is
        /// meant to come from calendarButtonExtender, whose TargetControlID names this control's
        /// ID. Browsers leave disabled inputs out of a form post, so the value shown here is not
        /// sent back as posted data.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlTxtStartDate() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            // Stored in the inherited TxtStartDate field. The extender refers to this control only
            // through the ID string set below, not through the field.
            this.TxtStartDate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtStartDate";
            // TextBoxes08 is shared by all date, time, dilution and analyst boxes, so editing that
            // class restyles them all at once.
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.Enabled = false;
            // Unit(75, Pixel) fixes the box at 75 pixels, the same width as the other date and
            // time boxes.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(75, System.Web.UI.WebControls.UnitType.Pixel);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(9674)), ((System.Int32)(149)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens a span with class CalenderCss around the start date calendar icon. The span is
        /// closed by the literal that follows the icon.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"<span class=""CalenderCss"">");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(9823)), ((System.Int32)(26)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Calendar icon for the start date. calendarButtonExtender opens its popup when this icon
        /// is clicked, because its PopupButtonID names this ID. No server Click handler is attached
        /// here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlImageButtonStartDate() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.ImageButtonStartDate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ImageButtonStartDate";
            // The tooltip text is a fixed string and is the same on both calendar icons.
            @__ctrl.ToolTip = "Click to view Calender";
            // The ~ prefix resolves against the application root, so the icon URL stays correct
            // wherever this control is placed.
            @__ctrl.ImageUrl = "~/WebExplorer/Images/Calendar.gif";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(9849)), ((System.Int32)(191)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the span opened before the start date icon.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"</span>
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(10040)), ((System.Int32)(53)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Attaches the AJAX Control Toolkit calendar popup to TxtStartDate and opens it from
        /// ImageButtonStartDate. Both links are plain ID strings, so renaming either control's ID
        /// without also changing these strings breaks the popup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.CalendarExtender __BuildControlcalendarButtonExtender() {
            AjaxControlToolkit.CalendarExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.CalendarExtender();
            this.calendarButtonExtender = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "calendarButtonExtender";
            // Must equal the ID set in __BuildControlTxtStartDate, which is "TxtStartDate".
            @__ctrl.TargetControlID = "TxtStartDate";
            // Must equal the ID set in __BuildControlImageButtonStartDate.
            @__ctrl.PopupButtonID = "ImageButtonStartDate";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(10093)), ((System.Int32)(184)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the start date cell and opens the start time caption cell in the same row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(10277)), ((System.Int32)(152)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Start time".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblStarttime() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblStarttime = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblStarttime";
            @__ctrl.Text = "Start time";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(10429)), ((System.Int32)(74)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds a colon and opens the start time value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(10503)), ((System.Int32)(153)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Start time box. It is enabled and has no extender, so the user types the time as free
        /// text, and nothing built here enforces a format.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlTxtStartTime() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtStartTime = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtStartTime";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(75, System.Web.UI.WebControls.UnitType.Pixel);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(10656)), ((System.Int32)(84)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the start date and time row and opens the end date row with its caption cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                    </tr>
                                    <tr>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(10740)), ((System.Int32)(237)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "End date".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblEnddate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblEnddate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblEnddate";
            @__ctrl.Text = "End date";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(10977)), ((System.Int32)(70)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the end date cell at z-index 500, one below the start date cell, which lets the
        /// start date popup sit over this row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control20() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":
                                        </td>
                                        <td align=""left"" style=""position: relative; z-index: 500"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(11047)), ((System.Int32)(194)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// End date counterpart of TxtStartDate: disabled, 75 pixels wide, with TextBoxes08
        /// styling, and filled through CalendarExtender1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlTxtEndDate() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtEndDate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtEndDate";
            @__ctrl.CssClass = "TextBoxes08";
            // Disabled like the start date box, so the only input path built here is the calendar
            // popup. The same rule applies: a disabled input is not included in the posted form.
            @__ctrl.Enabled = false;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(75, System.Web.UI.WebControls.UnitType.Pixel);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(11241)), ((System.Int32)(147)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Span wrapper for the end date calendar icon, matching the one around the start date
        /// icon.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control21() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"<span class=""CalenderCss"">");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(11388)), ((System.Int32)(26)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Calendar icon that CalendarExtender1 uses as its popup button. Like the start icon, it
        /// has no server Click handler here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlImageButtonEndDate() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.ImageButtonEndDate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ImageButtonEndDate";
            @__ctrl.ToolTip = "Click to view Calender";
            @__ctrl.ImageUrl = "~/WebExplorer/Images/Calendar.gif";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(11414)), ((System.Int32)(189)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the span around the end date icon.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control22() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"</span>
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(11603)), ((System.Int32)(53)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Binds a calendar popup to TxtEndDate and ImageButtonEndDate by ID, the same pairing that
        /// calendarButtonExtender makes for the start date. The two extenders are independent, so
        /// picking one date does not limit the other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.CalendarExtender __BuildControlCalendarExtender1() {
            AjaxControlToolkit.CalendarExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.CalendarExtender();
            this.CalendarExtender1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "CalendarExtender1";
            // Must match the ID "TxtEndDate" set in __BuildControlTxtEndDate.
            @__ctrl.TargetControlID = "TxtEndDate";
            @__ctrl.PopupButtonID = "ImageButtonEndDate";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(11656)), ((System.Int32)(175)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the end date cell and opens the end time caption cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control23() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(11831)), ((System.Int32)(152)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "End time".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblEndtime() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblEndtime = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblEndtime";
            @__ctrl.Text = "End time";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(11983)), ((System.Int32)(70)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds a colon and opens the end time value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control24() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(12053)), ((System.Int32)(153)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Free-text end time box, styled and sized like TxtStartTime and likewise without a format
        /// check here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlTxtEndTime() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtEndTime = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtEndTime";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(75, System.Web.UI.WebControls.UnitType.Pixel);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(12206)), ((System.Int32)(82)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the end date and time row and opens the last details row. Its caption cell is
        /// fixed at 20 percent of the table width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control25() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                    </tr>
                                    <tr>
                                        <td align=""left"" width=""20%"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(12288)), ((System.Int32)(249)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Dilution factor".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblDilutionfactor() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblDilutionfactor = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblDilutionfactor";
            @__ctrl.Text = "Dilution factor";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(12537)), ((System.Int32)(84)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds a colon and opens the dilution value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control26() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(12621)), ((System.Int32)(153)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Editable dilution factor box with blue text, like the value labels. No Width is set, so
        /// it takes the default width from the browser or a skin. Input is plain text, and nothing
        /// built here checks that it is numeric.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlTxtDilution() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtDilution = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtDilution";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(12774)), ((System.Int32)(99)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the dilution cell and opens the analyst caption cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control27() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(12873)), ((System.Int32)(152)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption "Analyst".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControlLblAnalyst() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LblAnalyst = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LblAnalyst";
            @__ctrl.Text = "Analyst";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(13025)), ((System.Int32)(69)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds a colon and opens the analyst value cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control28() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@":
                                        </td>
                                        <td align=""left"">
                                            ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(13094)), ((System.Int32)(153)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Editable analyst box, styled like TxtDilution, with blue text and no fixed width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlTxtAnalyst() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.TxtAnalyst = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TxtAnalyst";
            @__ctrl.CssClass = "TextBoxes08";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(13247)), ((System.Int32)(98)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the details table, adds a 20 pixel spacer row and opens the centred cell that
        /// holds the results grid and the hidden fields and button the grid's client script uses.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control29() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr>
                            <td height=""20px"">
                            </td>
                        </tr>
                        <tr>
                            <td align=""center"">
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(13345)), ((System.Int32)(455)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the caption of the Component Name column header. __BuildControl__control31 calls
        /// this and the next method on the same Header after setting Header.Text itself, and all
        /// three writes store "Component Name".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control32(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "Component Name";
        }
        
        /// <summary>
        /// Writes the same caption to the same header, so the order of the two calls does not
        /// change the result.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control33(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "Component Name";
        }
        
        /// <summary>
        /// Builds the first grid column, bound to the "Component Name" field of the data source.
        /// The Key is what the editing setting for this column refers to, and the grid's
        /// DataKeyFields names the same field, so this column's values identify each row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control31() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "Component Name";
            // DataFieldName must match a column of the bound data exactly, including the space.
            // With AutoGenerateColumns off, a mismatch leaves this column without data instead of
            // adding a new column.
            @__ctrl.DataFieldName = "Component Name";
            @__ctrl.Header.Text = "Component Name";
            // Widths are percentages of the grid. This column's 35 plus 20 for Violation, 20 for
            // Result and 15 for MDL makes 90, and the hidden ViolationValue column has no width.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(35);
            @__ctrl.Hidden = false;
            this.__BuildControl__control32(@__ctrl.Header);
            this.__BuildControl__control33(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the Violation column header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control35(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "Violation";
        }
        
        /// <summary>
        /// Writes the same Violation caption again on the same header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control36(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "Violation";
        }
        
        /// <summary>
        /// Second column, bound to "Violation" at 20 percent width. Hidden is not set here, so the
        /// column stays visible by default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control34() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "Violation";
            @__ctrl.DataFieldName = "Violation";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(20);
            @__ctrl.Header.Text = "Violation";
            this.__BuildControl__control35(@__ctrl.Header);
            this.__BuildControl__control36(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the Result column header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control38(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "Result";
        }
        
        /// <summary>
        /// Writes the same Result caption again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control39(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "Result";
        }
        
        /// <summary>
        /// Third column, "Result". It is the only column that cell editing leaves writable (see
        /// __BuildControl__control52), so only its cells can enter edit mode and raise the client
        /// edit events.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control37() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "Result";
            @__ctrl.DataFieldName = "Result";
            @__ctrl.Header.Text = "Result";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(20);
            @__ctrl.Hidden = false;
            this.__BuildControl__control38(@__ctrl.Header);
            this.__BuildControl__control39(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the MDL column header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control41(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "MDL";
        }
        
        /// <summary>
        /// Writes the same MDL caption again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control42(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "MDL";
        }
        
        /// <summary>
        /// Fourth column, "MDL", 15 percent wide and set read-only by the editing settings.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control40() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "MDL";
            @__ctrl.DataFieldName = "MDL";
            @__ctrl.Header.Text = "MDL";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(15);
            @__ctrl.Hidden = false;
            this.__BuildControl__control41(@__ctrl.Header);
            this.__BuildControl__control42(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the ViolationValue header. The header never shows, because the column is
        /// hidden.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control44(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "ViolationValue";
        }
        
        /// <summary>
        /// Writes the same ViolationValue caption again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control45(Infragistics.Web.UI.GridControls.GridFieldCaption __ctrl) {
            __ctrl.Text = "ViolationValue";
        }
        
        /// <summary>
        /// Fifth column, bound to "ViolationValue" but hidden, so it is not displayed and is given
        /// no width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control43() {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            @__ctrl.Key = "ViolationValue";
            @__ctrl.DataFieldName = "ViolationValue";
            @__ctrl.Header.Text = "ViolationValue";
            @__ctrl.Hidden = true;
            this.__BuildControl__control44(@__ctrl.Header);
            this.__BuildControl__control45(@__ctrl.Header);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the grid's Columns collection in display order: Component Name, Violation, Result,
        /// MDL, ViolationValue. AutoGenerateColumns is false on the grid, so only these five
        /// columns exist, even if the data source has more fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control30(Infragistics.Web.UI.GridControls.GridFieldCollection __ctrl) {
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl3;
            @__ctrl3 = this.__BuildControl__control31();
            __ctrl.Add(@__ctrl3);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl4;
            @__ctrl4 = this.__BuildControl__control34();
            __ctrl.Add(@__ctrl4);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl5;
            @__ctrl5 = this.__BuildControl__control37();
            __ctrl.Add(@__ctrl5);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl6;
            @__ctrl6 = this.__BuildControl__control40();
            __ctrl.Add(@__ctrl6);
            Infragistics.Web.UI.GridControls.BoundDataField @__ctrl7;
            @__ctrl7 = this.__BuildControl__control43();
            __ctrl.Add(@__ctrl7);
        }
        
        /// <summary>
        /// Paging behavior with 15 rows per page and numeric page links plus first and last links.
        /// For example, 40 bound rows become pages of 15, 15 and 10. A page change raises
        /// PageIndexChanged, which is wired to multiCompResultGridView_PageIndexChanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.Paging __BuildControl__control47() {
            Infragistics.Web.UI.GridControls.Paging @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Paging();
            @__ctrl.PagerMode = global::Infragistics.Web.UI.GridControls.PagerMode.NumericFirstLast;
            @__ctrl.PageSize = 15;
            // QuickPages limits the numeric links shown on each side of the current page to two.
            // On page 5 of 9, the links shown are for pages 3, 4, 6 and 7, between the first and
            // last links.
            @__ctrl.QuickPages = 2;
            return @__ctrl;
        }
        
        /// <summary>
        /// Makes the Result column editable. ColumnKey must match the Key set in
        /// __BuildControl__control37, or the setting applies to no column.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control52() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "Result";
            @__ctrl.ReadOnly = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Makes Component Name read-only. It is also the data key, so leaving it editable would
        /// let a user change a row's identity.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control53() {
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
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control54() {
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
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control55() {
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
        private Infragistics.Web.UI.GridControls.EditingColumnSetting __BuildControl__control56() {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
            @__ctrl.ColumnKey = "ViolationValue";
            @__ctrl.ReadOnly = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the five per-column settings, so every column has an explicit ReadOnly value and
        /// only Result can enter edit mode. A new column added to the grid would need its own entry
        /// here to set whether it can be edited.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control51(Infragistics.Web.UI.GridControls.EditingColumnSettings __ctrl) {
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl5;
            @__ctrl5 = this.__BuildControl__control52();
            __ctrl.Add(@__ctrl5);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl6;
            @__ctrl6 = this.__BuildControl__control53();
            __ctrl.Add(@__ctrl6);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl7;
            @__ctrl7 = this.__BuildControl__control54();
            __ctrl.Add(@__ctrl7);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl8;
            @__ctrl8 = this.__BuildControl__control55();
            __ctrl.Add(@__ctrl8);
            Infragistics.Web.UI.GridControls.EditingColumnSetting @__ctrl9;
            @__ctrl9 = this.__BuildControl__control56();
            __ctrl.Add(@__ctrl9);
        }
        
        /// <summary>
        /// Names the JavaScript functions that run when a cell enters edit mode and after it leaves
        /// it. Functions with exactly these names must exist on the page. The inline script written
        /// by __Render__control1 contains code that compares a cell value against cellOriginalValue
        /// and clicks updateCellResult.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control57(Infragistics.Web.UI.GridControls.CellEditingClientEvents __ctrl) {
            __ctrl.EnteringEditMode = "onCellEditEnter";
            __ctrl.ExitedEditMode = "onCellEditExited";
        }
        
        /// <summary>
        /// EnableOnKeyPress lets a key press on a selected cell start editing, so the user does not
        /// have to double-click first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control58(Infragistics.Web.UI.GridControls.EditModeActions __ctrl) {
            __ctrl.EnableOnKeyPress = true;
        }
        
        /// <summary>
        /// Sets the same two client handler names again on the same events object, which leaves the
        /// names unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control59(Infragistics.Web.UI.GridControls.CellEditingClientEvents __ctrl) {
            __ctrl.EnteringEditMode = "onCellEditEnter";
            __ctrl.ExitedEditMode = "onCellEditExited";
        }
        
        /// <summary>
        /// Sets EnableOnKeyPress again on the same actions object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control60(Infragistics.Web.UI.GridControls.EditModeActions __ctrl) {
            __ctrl.EnableOnKeyPress = true;
        }
        
        /// <summary>
        /// Builds the cell editing behavior: enabled, with the column settings, client events and
        /// edit-mode actions applied to its sub-objects in turn. It is the only behavior placed
        /// inside EditingCore.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.CellEditing __BuildControl__control50() {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.CellEditing();
            @__ctrl.Enabled = true;
            // Column settings are filled first, so the Result column is already the only editable
            // one when the event and action settings are applied.
            this.__BuildControl__control51(@__ctrl.ColumnSettings);
            this.__BuildControl__control57(@__ctrl.CellEditingClientEvents);
            this.__BuildControl__control59(@__ctrl.CellEditingClientEvents);
            this.__BuildControl__control58(@__ctrl.EditModeActions);
            this.__BuildControl__control60(@__ctrl.EditModeActions);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the cell editing behavior to EditingCore's Behaviors collection through the Add
        /// method of the base GridBehaviorCollection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control49(Infragistics.Web.UI.GridControls.EditingBehaviorCollection __ctrl) {
            Infragistics.Web.UI.GridControls.CellEditing @__ctrl3;
            @__ctrl3 = this.__BuildControl__control50();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(@__ctrl3);
        }
        
        /// <summary>
        /// Creates the EditingCore behavior and fills its Behaviors collection with cell editing.
        /// The grid receives EditingCore, which in turn carries CellEditing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.EditingCore __BuildControl__control48() {
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.EditingCore();
            this.__BuildControl__control49(@__ctrl.Behaviors);
            return @__ctrl;
        }
        
        /// <summary>
        /// Selection allows one row at a time, and a click selects the cell that was clicked rather
        /// than the whole row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.Selection __BuildControl__control61() {
            Infragistics.Web.UI.GridControls.Selection @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.Selection();
            @__ctrl.RowSelectType = global::Infragistics.Web.UI.GridControls.SelectType.Single;
            @__ctrl.CellClickAction = global::Infragistics.Web.UI.GridControls.CellClickAction.Cell;
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the grid's three behaviors in order: paging, editing core and selection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control46(Infragistics.Web.UI.GridControls.Behaviors __ctrl) {
            Infragistics.Web.UI.GridControls.Paging @__ctrl3;
            @__ctrl3 = this.__BuildControl__control47();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(@__ctrl3);
            Infragistics.Web.UI.GridControls.EditingCore @__ctrl4;
            @__ctrl4 = this.__BuildControl__control48();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(@__ctrl4);
            Infragistics.Web.UI.GridControls.Selection @__ctrl5;
            @__ctrl5 = this.__BuildControl__control61();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(@__ctrl5);
        }
        
        /// <summary>
        /// Builds the results grid, 240 pixels tall and 96 percent of its cell wide, with the
        /// Default style set. Columns and behaviors are attached below, and paging is wired to the
        /// inherited handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Infragistics.Web.UI.GridControls.WebDataGrid __BuildControlmultiCompResultGridView() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
            this.multiCompResultGridView = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "multiCompResultGridView";
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(240);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(96);
            // Turns off automatic columns, so the five columns built in __BuildControl__control30
            // are the only ones shown.
            @__ctrl.AutoGenerateColumns = false;
            // Makes Component Name the row key, so component names must be unique within a bound
            // data set for the grid to tell rows apart.
            @__ctrl.DataKeyFields = "Component Name";
            @__ctrl.StyleSetName = "Default";
            // With data view state off, the bound rows are not kept in view state. The code-behind
            // has to supply the data again on any postback that needs the rows.
            @__ctrl.EnableDataViewState = false;
            // The grid's own AJAX callbacks are off, so paging and edits go through ordinary
            // postbacks. Because the grid sits inside UpdatePanel1, those postbacks can still be
            // handled as partial updates.
            @__ctrl.EnableAjax = false;
            @__ctrl.EnableViewState = true;
            // Columns are added before behaviors. The editing settings refer to columns by the
            // keys added here.
            this.__BuildControl__control30(@__ctrl.Columns);
            this.__BuildControl__control46(@__ctrl.Behaviors);
            // Wires paging to the inherited multiCompResultGridView_PageIndexChanged handler. The
            // delegate is created for each new control instance, so each request's grid has its
            // own subscription.
            @__ctrl.PageIndexChanged += new Infragistics.Web.UI.GridControls.PageIndexChangedHandler(this.multiCompResultGridView_PageIndexChanged);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(13800)), ((System.Int32)(4498)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the grid and the first hidden field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control62() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(18298)), ((System.Int32)(34)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field that the inline script reads with Boolean.parse into a result entry
        /// privilege flag. The render method writes this field's ClientID into the script.
        /// HiddenField gets no ApplyStyleSheetSkin call here, unlike the visible controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhdnField_ResultEntryPriv() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdnField_ResultEntryPriv = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hdnField_ResultEntryPriv";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(18332)), ((System.Int32)(64)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the two privilege hidden fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control63() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(18396)), ((System.Int32)(34)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field that the script reads into resultChangePriv, also through Boolean.parse.
        /// Its value must therefore be text that Boolean.parse accepts, such as "true" or "false".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhdnField_ResultChangePriv() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdnField_ResultChangePriv = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hdnField_ResultChangePriv";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(18430)), ((System.Int32)(65)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before the row index hidden field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control64() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(18495)), ((System.Int32)(34)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Carries the edited row's index from the browser to the server. The inline script assigns
        /// currentRowIndex to this field before clicking updateCellResult, so the index arrives in
        /// the same post as the click.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhdnField_updateCellRowIndex() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdnField_updateCellRowIndex = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hdnField_updateCellRowIndex";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(18529)), ((System.Int32)(67)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace before the hidden update button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control65() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(18596)), ((System.Int32)(34)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Server button that the inline script clicks to post a changed grid cell back. Its Click
        /// runs the inherited updateCellResult_Click, which can read the row index from
        /// hdnField_updateCellRowIndex.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlupdateCellResult() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.updateCellResult = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "updateCellResult";
            // Hidden with a CSS style rather than Visible=false, because Visible=false would leave
            // the button out of the output entirely, and the script's getElementById would then
            // find nothing to click.
            @__ctrl.Attributes["Style"] = "visibility: hidden;";
            @__ctrl.Click += new System.EventHandler(this.updateCellResult_Click);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(18630)), ((System.Int32)(149)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the left column's tables and opens the right column's cell and table, which hold
        /// the action buttons one per row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control66() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                    </table>
                </td>
                <td align=""center"" valign=""top"">
                    <table>
                        <tr>
                            <td>
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(18779)), ((System.Int32)(296)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// "Load Results" button, 130 pixels wide. It is built invisible, so it renders nothing
        /// until the code-behind sets Visible to true. No click handler is wired here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnLoadResult() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnLoadResult = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnLoadResult";
            @__ctrl.Text = "Load Results";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(130);
            // A control with Visible false is not rendered at all, so client script cannot find it
            // until the server shows it.
            @__ctrl.Visible = false;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(19075)), ((System.Int32)(98)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Row break between two button cells. The same markup is used between most of the
        /// following buttons.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control67() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td>
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(19173)), ((System.Int32)(164)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// "Clear Results" button, with the same width and hidden starting state as btnLoadResult,
        /// and no handler wired here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnClearResults() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnClearResults = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnClearResults";
            @__ctrl.Text = "Clear Results";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(130);
            @__ctrl.Visible = false;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(19337)), ((System.Int32)(138)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Row break before btnDisplaySOP.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control68() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td>
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(19475)), ((System.Int32)(164)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// "Display SOP" button, hidden at start and with no handler wired here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnDisplaySOP() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnDisplaySOP = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnDisplaySOP";
            @__ctrl.Text = "Display SOP";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(130);
            @__ctrl.Visible = false;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(19639)), ((System.Int32)(97)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Row break before the sample comments button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control69() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td>
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(19736)), ((System.Int32)(164)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Image button that posts back to the inherited SampleCommentsButton_Click. Because
        /// CausesValidation is false, the post goes through even when validators on the page would
        /// fail. alt and border are written as raw HTML attributes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlSampleCommentsButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.SampleCommentsButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SampleCommentsButton";
            @__ctrl.CausesValidation = false;
            @__ctrl.Attributes["alt"] = "Sample Comments";
            @__ctrl.Attributes["border"] = "0";
            // ImageClickEventHandler receives the click coordinates along with the sender, unlike
            // the EventHandler used by the text buttons.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.SampleCommentsButton_Click);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(19900)), ((System.Int32)(208)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Row break before the analysis comments button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control70() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td>
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(20108)), ((System.Int32)(164)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern for analysis comments: it skips validation and posts back to the inherited
        /// AnalysisCommentsButton_Click.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlAnalysisCommentsButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.AnalysisCommentsButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "AnalysisCommentsButton";
            @__ctrl.CausesValidation = false;
            @__ctrl.Attributes["alt"] = "Analysis Comments";
            @__ctrl.Attributes["border"] = "0";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.AnalysisCommentsButton_Click);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(20272)), ((System.Int32)(214)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Row break before the analysis spec info button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control71() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td>
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(20486)), ((System.Int32)(164)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs only client script. OnClientClick calls AnalysisSpecInfo_Click and then returns
        /// false, which cancels the form submit, so no postback happens and no server handler is
        /// wired.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlAnalysisSpecInfoButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.AnalysisSpecInfoButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "AnalysisSpecInfoButton";
            // The "return false" after the call is what stops the submit. Removing it would turn
            // each click into a postback.
            @__ctrl.OnClientClick = "AnalysisSpecInfo_Click();return false;";
            @__ctrl.CausesValidation = false;
            @__ctrl.Attributes["alt"] = "Analysis Spec Info";
            @__ctrl.Attributes["border"] = "0";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(20650)), ((System.Int32)(231)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Row break before the sample spec info button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control72() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td>
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(20881)), ((System.Int32)(164)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Calls SampleSpecInfo_Click on the client. Because nothing returns false after that call,
        /// the image button still submits the form afterwards, and no server Click handler is
        /// attached here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlSampleSpecInfoButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.SampleSpecInfoButton = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SampleSpecInfoButton";
            @__ctrl.OnClientClick = "SampleSpecInfo_Click();";
            @__ctrl.CausesValidation = false;
            @__ctrl.Attributes["alt"] = "Sample Spec Info";
            @__ctrl.Attributes["border"] = "0";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(21045)), ((System.Int32)(212)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Row break whose cell is 32 pixels high and holds btnValidate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control73() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td height=""32"">
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(21257)), ((System.Int32)(176)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Validate image button. Its onmouseover and onmouseout attributes call SetValidateImageOn
        /// and SetValidateImageOff with the element itself, and src is given as a raw attribute. It
        /// is built invisible, so the code-behind must show it before a click can raise
        /// btnValidate_Click.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnValidate() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnValidate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnValidate";
            @__ctrl.Attributes["onmouseout"] = "SetValidateImageOff(this)";
            @__ctrl.Attributes["onmouseover"] = "SetValidateImageOn(this)";
            // Validation is skipped on this post, so btnValidate_Click runs even when validators
            // elsewhere on the page would fail.
            @__ctrl.CausesValidation = false;
            @__ctrl.Attributes["src"] = "../images/ValidateReg.gif";
            @__ctrl.Attributes["alt"] = "Validate";
            @__ctrl.Attributes["border"] = "0";
            @__ctrl.Visible = false;
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnValidate_Click);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(21433)), ((System.Int32)(346)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Row break before the print button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control74() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td>
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(21779)), ((System.Int32)(164)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// "Print" button, 130 pixels wide, hidden at start like the other text buttons, with no
        /// handler wired here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnPrint() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnPrint = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnPrint";
            @__ctrl.Text = "Print";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(130);
            @__ctrl.Visible = false;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(21943)), ((System.Int32)(86)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds a 110 pixel spacer row, then opens a left-aligned cell for the store button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control75() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td height=""110px"">
                                &nbsp;
                            </td>
                        </tr>
                        <tr>
                            <td align=""left"">
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(22029)), ((System.Int32)(362)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Store button, 89 by 32 pixels, posting to the inherited ButtonStoreResults_Click.
        /// CausesValidation is left at its default of true, so page validators run before the
        /// handler, unlike the comment, validate and cancel buttons.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlButtonStoreResults() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.ButtonStoreResults = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ButtonStoreResults";
            @__ctrl.Attributes["alt"] = "Store Results";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(89);
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(32);
            @__ctrl.Attributes["border"] = "0";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.ButtonStoreResults_Click);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(22391)), ((System.Int32)(200)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the store button cell and opens the cancel button cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control76() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        <tr>
                            <td align=""left"">
                                ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(22591)), ((System.Int32)(177)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Cancel button, the same size as the store button. With CausesValidation false, it posts
        /// to btnCancel_Click even when the entered values fail validation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnCancel() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnCancel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnCancel";
            @__ctrl.CausesValidation = false;
            @__ctrl.Attributes["alt"] = "Cancel";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(89);
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(32);
            @__ctrl.Attributes["border"] = "0";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(22768)), ((System.Int32)(200)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the cancel button row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control77() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                            </td>
                        </tr>
                        ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(22968)), ((System.Int32)(92)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the right column's table, the outer row and the outer table opened by the first
        /// literal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control78() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
                    </table>
                </td>
            </tr>
        </table>
        ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(23372)), ((System.Int32)(100)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the nested analysis comments control directly from its class, not through
        /// LoadControl, and stores it in the inherited AnalysisComments field.
        /// InitializeAsUserControl gives it this page and runs its own initialization, so its
        /// control tree is built before it is added below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private resultsentry_analysiscomments_ascx __BuildControlAnalysisComments() {
            resultsentry_analysiscomments_ascx @__ctrl;
            @__ctrl = new resultsentry_analysiscomments_ascx();
            this.AnalysisComments = @__ctrl;
            // This call must come before the control is used. Without it, the nested control would
            // have no page and its contents would not be set up.
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "AnalysisComments";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(23472)), ((System.Int32)(76)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Whitespace between the two nested comment controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control79() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
        ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(23548)), ((System.Int32)(10)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Sample comments counterpart, built and initialized the same way. It is placed after
        /// AnalysisComments, below the main table, but still inside the panel's template.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private resultsentry_samplecomments_ascx __BuildControlSampleComments() {
            resultsentry_samplecomments_ascx @__ctrl;
            @__ctrl = new resultsentry_samplecomments_ascx();
            this.SampleComments = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "SampleComments";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(23558)), ((System.Int32)(70)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Trailing whitespace that ends the template content.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control80() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
    ");
            @__ctrl.TemplateControl = this;
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(23628)), ((System.Int32)(6)), true};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Template body for UpdatePanel1. It builds each piece in markup order and adds it to the
        /// container through IParserAccessor.AddParsedSubObject. The order is the output order, so
        /// moving one call moves that control into a different table cell. It runs only when the
        /// panel instantiates its template, and until then the inherited fields it fills, such as
        /// lblTitle and multiCompResultGridView, are null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control2(System.Web.UI.Control __ctrl) {
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.__BuildControl__control3();
            // The container is the panel's template container, passed in by the template builder.
            // For a Control, AddParsedSubObject appends a parsed Control to Controls, so each call
            // below places one child after the previous one.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Label @__ctrl4;
            @__ctrl4 = this.__BuildControllblTitle();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.__BuildControlLblAnal();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Label @__ctrl8;
            @__ctrl8 = this.__BuildControllblAnalysis();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.Label @__ctrl10;
            @__ctrl10 = this.__BuildControlLblVal();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.LiteralControl @__ctrl11;
            @__ctrl11 = this.__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.Label @__ctrl12;
            @__ctrl12 = this.__BuildControllblValidated();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.Label @__ctrl14;
            @__ctrl14 = this.__BuildControlLblLocCode();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.LiteralControl @__ctrl15;
            @__ctrl15 = this.__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.Label @__ctrl16;
            @__ctrl16 = this.__BuildControllblLocationCode();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.LiteralControl @__ctrl17;
            @__ctrl17 = this.__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.WebControls.Label @__ctrl18;
            @__ctrl18 = this.__BuildControlLblUnit();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.LiteralControl @__ctrl19;
            @__ctrl19 = this.__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.WebControls.Label @__ctrl20;
            @__ctrl20 = this.__BuildControllblUnits();
            @__parser.AddParsedSubObject(@__ctrl20);
            System.Web.UI.LiteralControl @__ctrl21;
            @__ctrl21 = this.__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.LiteralControl @__ctrl22;
            @__ctrl22 = this.__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.WebControls.Label @__ctrl23;
            @__ctrl23 = this.__BuildControlLblStartdate();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.LiteralControl @__ctrl24;
            @__ctrl24 = this.__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.WebControls.TextBox @__ctrl25;
            @__ctrl25 = this.__BuildControlTxtStartDate();
            @__parser.AddParsedSubObject(@__ctrl25);
            System.Web.UI.LiteralControl @__ctrl26;
            @__ctrl26 = this.__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.WebControls.ImageButton @__ctrl27;
            @__ctrl27 = this.__BuildControlImageButtonStartDate();
            @__parser.AddParsedSubObject(@__ctrl27);
            System.Web.UI.LiteralControl @__ctrl28;
            @__ctrl28 = this.__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl28);
            AjaxControlToolkit.CalendarExtender @__ctrl29;
            @__ctrl29 = this.__BuildControlcalendarButtonExtender();
            @__parser.AddParsedSubObject(@__ctrl29);
            System.Web.UI.LiteralControl @__ctrl30;
            @__ctrl30 = this.__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl30);
            System.Web.UI.WebControls.Label @__ctrl31;
            @__ctrl31 = this.__BuildControlLblStarttime();
            @__parser.AddParsedSubObject(@__ctrl31);
            System.Web.UI.LiteralControl @__ctrl32;
            @__ctrl32 = this.__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl32);
            System.Web.UI.WebControls.TextBox @__ctrl33;
            @__ctrl33 = this.__BuildControlTxtStartTime();
            @__parser.AddParsedSubObject(@__ctrl33);
            System.Web.UI.LiteralControl @__ctrl34;
            @__ctrl34 = this.__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl34);
            System.Web.UI.WebControls.Label @__ctrl35;
            @__ctrl35 = this.__BuildControlLblEnddate();
            @__parser.AddParsedSubObject(@__ctrl35);
            System.Web.UI.LiteralControl @__ctrl36;
            @__ctrl36 = this.__BuildControl__control20();
            @__parser.AddParsedSubObject(@__ctrl36);
            System.Web.UI.WebControls.TextBox @__ctrl37;
            @__ctrl37 = this.__BuildControlTxtEndDate();
            @__parser.AddParsedSubObject(@__ctrl37);
            System.Web.UI.LiteralControl @__ctrl38;
            @__ctrl38 = this.__BuildControl__control21();
            @__parser.AddParsedSubObject(@__ctrl38);
            System.Web.UI.WebControls.ImageButton @__ctrl39;
            @__ctrl39 = this.__BuildControlImageButtonEndDate();
            @__parser.AddParsedSubObject(@__ctrl39);
            System.Web.UI.LiteralControl @__ctrl40;
            @__ctrl40 = this.__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl40);
            AjaxControlToolkit.CalendarExtender @__ctrl41;
            @__ctrl41 = this.__BuildControlCalendarExtender1();
            @__parser.AddParsedSubObject(@__ctrl41);
            System.Web.UI.LiteralControl @__ctrl42;
            @__ctrl42 = this.__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl42);
            System.Web.UI.WebControls.Label @__ctrl43;
            @__ctrl43 = this.__BuildControlLblEndtime();
            @__parser.AddParsedSubObject(@__ctrl43);
            System.Web.UI.LiteralControl @__ctrl44;
            @__ctrl44 = this.__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl44);
            System.Web.UI.WebControls.TextBox @__ctrl45;
            @__ctrl45 = this.__BuildControlTxtEndTime();
            @__parser.AddParsedSubObject(@__ctrl45);
            System.Web.UI.LiteralControl @__ctrl46;
            @__ctrl46 = this.__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl46);
            System.Web.UI.WebControls.Label @__ctrl47;
            @__ctrl47 = this.__BuildControlLblDilutionfactor();
            @__parser.AddParsedSubObject(@__ctrl47);
            System.Web.UI.LiteralControl @__ctrl48;
            @__ctrl48 = this.__BuildControl__control26();
            @__parser.AddParsedSubObject(@__ctrl48);
            System.Web.UI.WebControls.TextBox @__ctrl49;
            @__ctrl49 = this.__BuildControlTxtDilution();
            @__parser.AddParsedSubObject(@__ctrl49);
            System.Web.UI.LiteralControl @__ctrl50;
            @__ctrl50 = this.__BuildControl__control27();
            @__parser.AddParsedSubObject(@__ctrl50);
            System.Web.UI.WebControls.Label @__ctrl51;
            @__ctrl51 = this.__BuildControlLblAnalyst();
            @__parser.AddParsedSubObject(@__ctrl51);
            System.Web.UI.LiteralControl @__ctrl52;
            @__ctrl52 = this.__BuildControl__control28();
            @__parser.AddParsedSubObject(@__ctrl52);
            System.Web.UI.WebControls.TextBox @__ctrl53;
            @__ctrl53 = this.__BuildControlTxtAnalyst();
            @__parser.AddParsedSubObject(@__ctrl53);
            System.Web.UI.LiteralControl @__ctrl54;
            @__ctrl54 = this.__BuildControl__control29();
            @__parser.AddParsedSubObject(@__ctrl54);
            // The grid is added after the details table and before the hidden fields and button
            // its client script depends on. The script finds those by ClientID, not by their
            // position.
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl55;
            @__ctrl55 = this.__BuildControlmultiCompResultGridView();
            @__parser.AddParsedSubObject(@__ctrl55);
            System.Web.UI.LiteralControl @__ctrl56;
            @__ctrl56 = this.__BuildControl__control62();
            @__parser.AddParsedSubObject(@__ctrl56);
            System.Web.UI.WebControls.HiddenField @__ctrl57;
            @__ctrl57 = this.__BuildControlhdnField_ResultEntryPriv();
            @__parser.AddParsedSubObject(@__ctrl57);
            System.Web.UI.LiteralControl @__ctrl58;
            @__ctrl58 = this.__BuildControl__control63();
            @__parser.AddParsedSubObject(@__ctrl58);
            System.Web.UI.WebControls.HiddenField @__ctrl59;
            @__ctrl59 = this.__BuildControlhdnField_ResultChangePriv();
            @__parser.AddParsedSubObject(@__ctrl59);
            System.Web.UI.LiteralControl @__ctrl60;
            @__ctrl60 = this.__BuildControl__control64();
            @__parser.AddParsedSubObject(@__ctrl60);
            System.Web.UI.WebControls.HiddenField @__ctrl61;
            @__ctrl61 = this.__BuildControlhdnField_updateCellRowIndex();
            @__parser.AddParsedSubObject(@__ctrl61);
            System.Web.UI.LiteralControl @__ctrl62;
            @__ctrl62 = this.__BuildControl__control65();
            @__parser.AddParsedSubObject(@__ctrl62);
            System.Web.UI.WebControls.Button @__ctrl63;
            @__ctrl63 = this.__BuildControlupdateCellResult();
            @__parser.AddParsedSubObject(@__ctrl63);
            System.Web.UI.LiteralControl @__ctrl64;
            @__ctrl64 = this.__BuildControl__control66();
            @__parser.AddParsedSubObject(@__ctrl64);
            // The action buttons are added after the literal that opens the right column, so they
            // render beside the grid rather than under it.
            System.Web.UI.WebControls.Button @__ctrl65;
            @__ctrl65 = this.__BuildControlbtnLoadResult();
            @__parser.AddParsedSubObject(@__ctrl65);
            System.Web.UI.LiteralControl @__ctrl66;
            @__ctrl66 = this.__BuildControl__control67();
            @__parser.AddParsedSubObject(@__ctrl66);
            System.Web.UI.WebControls.Button @__ctrl67;
            @__ctrl67 = this.__BuildControlbtnClearResults();
            @__parser.AddParsedSubObject(@__ctrl67);
            System.Web.UI.LiteralControl @__ctrl68;
            @__ctrl68 = this.__BuildControl__control68();
            @__parser.AddParsedSubObject(@__ctrl68);
            System.Web.UI.WebControls.Button @__ctrl69;
            @__ctrl69 = this.__BuildControlbtnDisplaySOP();
            @__parser.AddParsedSubObject(@__ctrl69);
            System.Web.UI.LiteralControl @__ctrl70;
            @__ctrl70 = this.__BuildControl__control69();
            @__parser.AddParsedSubObject(@__ctrl70);
            System.Web.UI.WebControls.ImageButton @__ctrl71;
            @__ctrl71 = this.__BuildControlSampleCommentsButton();
            @__parser.AddParsedSubObject(@__ctrl71);
            System.Web.UI.LiteralControl @__ctrl72;
            @__ctrl72 = this.__BuildControl__control70();
            @__parser.AddParsedSubObject(@__ctrl72);
            System.Web.UI.WebControls.ImageButton @__ctrl73;
            @__ctrl73 = this.__BuildControlAnalysisCommentsButton();
            @__parser.AddParsedSubObject(@__ctrl73);
            System.Web.UI.LiteralControl @__ctrl74;
            @__ctrl74 = this.__BuildControl__control71();
            @__parser.AddParsedSubObject(@__ctrl74);
            System.Web.UI.WebControls.ImageButton @__ctrl75;
            @__ctrl75 = this.__BuildControlAnalysisSpecInfoButton();
            @__parser.AddParsedSubObject(@__ctrl75);
            System.Web.UI.LiteralControl @__ctrl76;
            @__ctrl76 = this.__BuildControl__control72();
            @__parser.AddParsedSubObject(@__ctrl76);
            System.Web.UI.WebControls.ImageButton @__ctrl77;
            @__ctrl77 = this.__BuildControlSampleSpecInfoButton();
            @__parser.AddParsedSubObject(@__ctrl77);
            System.Web.UI.LiteralControl @__ctrl78;
            @__ctrl78 = this.__BuildControl__control73();
            @__parser.AddParsedSubObject(@__ctrl78);
            System.Web.UI.WebControls.ImageButton @__ctrl79;
            @__ctrl79 = this.__BuildControlbtnValidate();
            @__parser.AddParsedSubObject(@__ctrl79);
            System.Web.UI.LiteralControl @__ctrl80;
            @__ctrl80 = this.__BuildControl__control74();
            @__parser.AddParsedSubObject(@__ctrl80);
            System.Web.UI.WebControls.Button @__ctrl81;
            @__ctrl81 = this.__BuildControlbtnPrint();
            @__parser.AddParsedSubObject(@__ctrl81);
            System.Web.UI.LiteralControl @__ctrl82;
            @__ctrl82 = this.__BuildControl__control75();
            @__parser.AddParsedSubObject(@__ctrl82);
            System.Web.UI.WebControls.ImageButton @__ctrl83;
            @__ctrl83 = this.__BuildControlButtonStoreResults();
            @__parser.AddParsedSubObject(@__ctrl83);
            System.Web.UI.LiteralControl @__ctrl84;
            @__ctrl84 = this.__BuildControl__control76();
            @__parser.AddParsedSubObject(@__ctrl84);
            System.Web.UI.WebControls.ImageButton @__ctrl85;
            @__ctrl85 = this.__BuildControlbtnCancel();
            @__parser.AddParsedSubObject(@__ctrl85);
            System.Web.UI.LiteralControl @__ctrl86;
            @__ctrl86 = this.__BuildControl__control77();
            @__parser.AddParsedSubObject(@__ctrl86);
            System.Web.UI.LiteralControl @__ctrl87;
            @__ctrl87 = this.__BuildControl__control78();
            @__parser.AddParsedSubObject(@__ctrl87);
            // The two nested comment controls come after the markup that closes the outer table,
            // so they render below the whole layout.
            resultsentry_analysiscomments_ascx @__ctrl88;
            @__ctrl88 = this.__BuildControlAnalysisComments();
            @__parser.AddParsedSubObject(@__ctrl88);
            System.Web.UI.LiteralControl @__ctrl89;
            @__ctrl89 = this.__BuildControl__control79();
            @__parser.AddParsedSubObject(@__ctrl89);
            resultsentry_samplecomments_ascx @__ctrl90;
            @__ctrl90 = this.__BuildControlSampleComments();
            @__parser.AddParsedSubObject(@__ctrl90);
            System.Web.UI.LiteralControl @__ctrl91;
            @__ctrl91 = this.__BuildControl__control80();
            @__parser.AddParsedSubObject(@__ctrl91);
        }
        
        /// <summary>
        /// Creates UpdatePanel1 with a compiled template that wraps __BuildControl__control2.
        /// Nothing inside the panel exists until the panel instantiates that template. The page
        /// must contain a ScriptManager for an UpdatePanel to work, and postbacks from controls
        /// inside the panel can then be handled as partial updates of it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel __BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            // CompiledTemplateBuilder defers the call to __BuildControl__control2 until the panel
            // instantiates its template, at which point it passes in the panel's template
            // container.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control2));
            @__ctrl.ID = "UpdatePanel1";
            // Begin PageInspector Instrumentation
            object[] __pageInspectorTraceParameters = new object[5] {@__ctrl, "/LWWebTop/ResultsEntry/MultiComponent.ascx", ((System.Int32)(5808)), ((System.Int32)(17864)), false};
            this.__PageInspector_SetTraceData(__pageInspectorTraceParameters);
            // End PageInspector Instrumentation
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds UpdatePanel1 as this control's only parsed child and installs __Render__control1 as
        /// the render method. Because the panel is the only child, the render method can reach it
        /// as Controls[0]; inserting another child before it would make that index point to a
        /// different control.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(resultsentry_multicomponent_ascx __ctrl) {
            System.Web.UI.UpdatePanel @__ctrl3;
            @__ctrl3 = this.__BuildControlUpdatePanel1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The panel is added to this control, not to the page, so its ClientID and those of
            // the controls inside it are prefixed with this control's ID.
            @__parser.AddParsedSubObject(@__ctrl3);
            // With a render delegate set, the control renders through __Render__control1 instead
            // of rendering its children one after another, so all markup outside the panel comes
            // from that method.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes everything outside the panel, then the panel. It writes resource bytes 0 to 3575
        /// and then 3575 to 4611 (offset 3575, size 1036), which are contiguous. Between and after
        /// those ranges it writes script literals with the ClientIDs of the three hidden fields and
        /// updateCellResult spliced in. ClientID carries the naming-container prefix that
        /// getElementById needs. Controls[0], the panel, is rendered last, followed by a line
        /// break. Each segment is wrapped in begin and end tracing calls.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 757, 3575, true});
            // End PageInspector Instrumentation
            this.WriteUTF8ResourceString(__w, 0, 3575, true);
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 4332, 39, false});
            // End PageInspector Instrumentation
            __w.Write(this.hdnField_ResultEntryPriv.ClientID);
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 4371, 82, true});
            // End PageInspector Instrumentation
            __w.Write("\').value);\r\n        var resultChangePriv = Boolean.parse(document.getElementById(\'" +
                    "");
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 4453, 40, false});
            // End PageInspector Instrumentation
            __w.Write(this.hdnField_ResultChangePriv.ClientID);
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 4493, 1036, true});
            // End PageInspector Instrumentation
            this.WriteUTF8ResourceString(__w, 3575, 1036, true);
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 5529, 42, false});
            // End PageInspector Instrumentation
            __w.Write(this.hdnField_updateCellRowIndex.ClientID);
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 5571, 152, true});
            // End PageInspector Instrumentation
            __w.Write("\').value = currentRowIndex;\r\n\r\n        if (cellOriginalValue != c)\r\n        {\r\n       " +
                    "     cellOriginalValue = c;\r\n            document.getElementById(\'");
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 5723, 31, false});
            // End PageInspector Instrumentation
            __w.Write(this.updateCellResult.ClientID);
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 5754, 44, true});
            // End PageInspector Instrumentation
            __w.Write("\').click();\r\n        }\r\n\r\n    }\r\n</script>\r\n");
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 5806, 2, true});
            // End PageInspector Instrumentation
            __w.Write("\r\n");
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
            parameterContainer.Controls[0].RenderControl(__w);
            // Begin PageInspector Instrumentation
            this.__PageInspector_BeginRenderTracing(new object[] {__w, "/LWWebTop/ResultsEntry/MultiComponent.ascx", 23672, 2, true});
            // End PageInspector Instrumentation
            __w.Write("\r\n");
            // Begin PageInspector Instrumentation
            this.__PageInspector_EndRenderTracing(new object[] {__w});
            // End PageInspector Instrumentation
        }
        
        /// <summary>
        /// Called by the framework for each instance before the control's life cycle events. It
        /// calls the base first, then points the resource writer at the cached resource, then
        /// builds the tree. The pointer must be set before rendering reads it through
        /// WriteUTF8ResourceString, and the constructor has already loaded the resource.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 means reads start at the beginning of the resource, which matches the
            // offsets 0 and 3575 that __Render__control1 passes.
            SetStringResourcePointer(__stringResource, 0);
            // Passing this as the target makes UpdatePanel1 a direct child of this control, which
            // is what lets the render delegate find it at Controls[0].
            this.__BuildControlTree(this);
        }
    }
}
