/*
 * Builds the SessionMessageBox user control's child controls from its markup when the control
 * initializes. FrameworkInitialize calls __BuildControlTree, which adds three controls: a literal
 * holding stylesheet links and an onCancel script, an UpdatePanel, and a trailing literal. The
 * UpdatePanel's content template, __BuildControl__control3, builds the hidden popup panel and the
 * ModalPopupExtender that drives it. The popup panel holds a hidden target button and a
 * drag-handle panel, and the drag-handle panel holds the message label, the data grid and the OK
 * image button. Each named builder stores its control in the matching protected field of
 * SessionMessageBox and then reports it to an optional trace helper found by reflection.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// usercontrols_sessionmessagebox_ascx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class usercontrols_sessionmessagebox_ascx : global::SessionMessageBox {
        /// <summary>
        /// Static flag shared by all instances; the constructor sets it to true on the first
        /// construction and nothing in this class resets it.
        /// </summary>
        private static bool @__initialized;
        [System.Diagnostics.DebuggerNonUserCode()]
        public usercontrols_sessionmessagebox_ascx() {
            // Sets the control's app-relative virtual path, which places its template source
            // directory in the UserControls folder for server-side URL resolution.
            base.AppRelativeVirtualPath = "~/UserControls/SessionMessageBox.ascx";
            if ((usercontrols_sessionmessagebox_ascx.@__initialized == false)) {
                usercontrols_sessionmessagebox_ascx.@__initialized = true;
            }
        }
        
        #line 1 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the first literal: two stylesheet links and an onCancel function that returns
        /// false. The extender's OnCancelScript calls onCancel(), so renaming the function here
        /// means renaming it there too. Literal HTML is sent as is, so the browser resolves the
        /// ../Css paths against the requesting page's URL, not against this control's folder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 1 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"

<link href=""../Css/AjaxStyles.css""  rel=""stylesheet"" type=""text/css"" />
<link href=""../Css/LWCss.css""  rel=""stylesheet"" type=""text/css"" />

<script language=""javascript"" type=""text/javascript"">
        function onCancel() 
        {
            return false;
        }
</script>
");

#line default
#line hidden
            // Trace payload. Slot 0 is the control, slot 1 stays null, slots 2 and 3 hold numbers
            // and slot 4 holds a flag; each builder that returns a control fills the same five
            // slots.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 324;
            parameters[3] = 292;
            parameters[4] = true;
            // This call does nothing when the helper method was not found, so the control tree is
            // built the same way with or without the tracing assembly.
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Calls Type.GetType with throwOnError and ignoreCase both false, so a missing type yields
        /// null instead of an exception, and the name match is case-sensitive; the method then
        /// returns the named public method of that type.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpe" +
                    "rs, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0" +
                    ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type gives a null MethodInfo, which turns every later
            // __PageInspector_SetTraceData call into a no-op.
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Invokes the helper as a static method (null target) with the five-slot array; it is
        /// skipped when __PageInspector_LoadHelper found nothing.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        #line 21 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the newline literal that opens the UpdatePanel template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 21 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"
");

#line default
#line hidden
#line 21 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // TemplateControl is set to this user control on each control that
            // __BuildControl__control3 adds directly to the template container: this literal, the
            // popup panel, control12, the extender and control13.
            @__ctrl.TemplateControl = this;
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 685;
            parameters[3] = 2;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 22 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the whitespace literal that __BuildControlSessionProgrammaticPopup adds as the
        /// popup panel's first child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 22 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"
    ");

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 788;
            parameters[3] = 6;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 23 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the button that the extender names as its TargetControlID. An inline display:none
        /// hides it, and the popup is opened from server code through the Show overloads.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlSessionHiddenTargetControlForModalPopup() {
            System.Web.UI.WebControls.Button @__ctrl;

#line default
#line hidden
            
#line 23 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.WebControls.Button();

#line default
#line hidden
            
#line 23 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Storing the control in the base-class field is what lets the code-behind reach it;
            // each named-control builder here does the same.
            this.SessionHiddenTargetControlForModalPopup = @__ctrl;

#line default
#line hidden
            
#line 23 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // The theme skin is applied before the ID and the properties below are set, so these
            // explicit settings override any skin values.
            @__ctrl.ApplyStyleSheetSkin(this.Page);

#line default
#line hidden
#line 23 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // This ID must match the extender's TargetControlID string exactly, because the
            // extender finds its target by ID.
            @__ctrl.ID = "SessionHiddenTargetControlForModalPopup";

#line default
#line hidden
#line 23 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Hidden through the style attribute, so the button still renders and is there for the
            // extender to attach to.
            @__ctrl.Attributes.CssStyle.Value = "display:none";

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 794;
            parameters[3] = 94;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 24 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the whitespace literal placed between the hidden button and the drag-handle
        /// panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 24 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"
    ");

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 888;
            parameters[3] = 6;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 25 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Opens the table inside the drag handle. Its rows and closing tags come from control8,
        /// control9 and control10, so the four literals form valid markup only when added in the
        /// order used by __BuildControlSessionProgrammaticPopupDragHandle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 25 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"
    <table cellspacing=""5"" cellpadding=""0"" border=""0"" style=""height:200px;width:100%;text-align:center;vertical-align:middle"">
        <tr>
            <td>
                ");

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1040;
            parameters[3] = 178;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 34 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the message label. Each Show overload in SessionMessageBox replaces its text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblMessage() {
            System.Web.UI.WebControls.Label @__ctrl;

#line default
#line hidden
            
#line 34 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.WebControls.Label();

#line default
#line hidden
            
#line 34 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            this.lblMessage = @__ctrl;

#line default
#line hidden
            
#line 34 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

#line default
#line hidden
#line 34 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ID = "lblMessage";

#line default
#line hidden
#line 34 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Placeholder text, visible only if the control renders before a Show overload sets
            // the message.
            @__ctrl.Text = "Label";

#line default
#line hidden
            
#line 34 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Fixed width of 200 pixels, so longer messages wrap inside the label.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1218;
            parameters[3] = 79;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 35 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Closes the label's row and opens the row and cell that hold the grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 35 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"
            </td>
        </tr>

        <tr>
            <td>
                                ");

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1297;
            parameters[3] = 102;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 42 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the Infragistics grid filled by Show(DataTable, string). Show(string) unbinds and
        /// hides it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.WebDataGrid @__BuildControlMultiSampleGrid() {
            Infragistics.Web.UI.GridControls.WebDataGrid @__ctrl;

#line default
#line hidden
            
#line 42 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();

#line default
#line hidden
            
#line 42 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            this.MultiSampleGrid = @__ctrl;

#line default
#line hidden
            
#line 42 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

#line default
#line hidden
#line 42 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ID = "MultiSampleGrid";

#line default
#line hidden
            
#line 42 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Height is fixed at 240 pixels and width is 96 percent of the containing cell.
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(240D, System.Web.UI.WebControls.UnitType.Pixel);

#line default
#line hidden
            
#line 42 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(96D, System.Web.UI.WebControls.UnitType.Percentage);

#line default
#line hidden
            
#line 42 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Columns come from the bound data source, so a DataTable with any schema can be shown
            // without column definitions here.
            @__ctrl.AutoGenerateColumns = true;

#line default
#line hidden
#line 42 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.StyleSetName = "Default";

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1399;
            parameters[3] = 217;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 43 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Closes the grid's row and opens the row and cell that hold the OK button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 43 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"
            </td>
        </tr>
        <tr>
            <td>
                ");

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1616;
            parameters[3] = 84;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the OK image button. Its image URLs and hover swap are set later in Page_Load,
        /// from the session language, on the first load only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlOkButton() {
            System.Web.UI.WebControls.ImageButton @__ctrl;

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.WebControls.ImageButton();

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            this.OkButton = @__ctrl;

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

#line default
#line hidden
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ID = "OkButton";

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Written as a raw border attribute on the rendered image.
            @__ctrl.Attributes["border"] = "0";

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.CssClass = "Pointer";

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.AlternateText = "Ok";

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // With CausesValidation false, clicking OK posts back even when validators elsewhere
            // on the page would fail.
            @__ctrl.CausesValidation = false;

#line default
#line hidden
            
#line 47 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Wires the click to OkButton_Click in the code-behind, which sets MessageReply,
            // raises ButtonClicked and hides the popup.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.OkButton_Click);

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1700;
            parameters[3] = 187;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 48 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Closes the button's cell and row and the whole table opened by control7.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 48 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@" 
            </td>
        </tr>
    </table>
        
    ");

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1887;
            parameters[3] = 65;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 30 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the inner panel that the extender uses as its drag handle. Its inline style gives
        /// it a move cursor, a grey background and a border, and it holds all the visible content
        /// of the box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlSessionProgrammaticPopupDragHandle() {
            System.Web.UI.WebControls.Panel @__ctrl;

#line default
#line hidden
            
#line 30 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.WebControls.Panel();

#line default
#line hidden
            
#line 30 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            this.SessionProgrammaticPopupDragHandle = @__ctrl;

#line default
#line hidden
            
#line 30 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

#line default
#line hidden
#line 30 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ID = "SessionProgrammaticPopupDragHandle";

#line default
#line hidden
#line 30 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Attributes["Style"] = "cursor: move;background-color:#eceded;border:solid 3px Gray;color:Black";

#line default
#line hidden
            // Children are built and added in markup order, which is also their render order;
            // keeping this sequence keeps the table tags from the literals balanced around the
            // label, grid and button.
            System.Web.UI.LiteralControl @__parser1 = @__BuildControl__control7();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser1);

#line default
#line hidden
            System.Web.UI.WebControls.Label @__parser2 = @__BuildControllblMessage();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser2);

#line default
#line hidden
            System.Web.UI.LiteralControl @__parser3 = @__BuildControl__control8();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser3);

#line default
#line hidden
            Infragistics.Web.UI.GridControls.WebDataGrid @__parser4 = @__BuildControlMultiSampleGrid();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser4);

#line default
#line hidden
            System.Web.UI.LiteralControl @__parser5 = @__BuildControl__control9();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser5);

#line default
#line hidden
            System.Web.UI.WebControls.ImageButton @__parser6 = @__BuildControlOkButton();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser6);

#line default
#line hidden
            System.Web.UI.LiteralControl @__parser7 = @__BuildControl__control10();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser7);

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 894;
            parameters[3] = 1070;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 49 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the whitespace literal after the drag handle inside the popup panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 49 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"
");

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1964;
            parameters[3] = 2;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 29 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the outer panel that the extender shows and hides as its PopupControlID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlSessionProgrammaticPopup() {
            System.Web.UI.WebControls.Panel @__ctrl;

#line default
#line hidden
            
#line 29 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.WebControls.Panel();

#line default
#line hidden
            
#line 29 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            this.SessionProgrammaticPopup = @__ctrl;

#line default
#line hidden
#line 29 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.TemplateControl = this;

#line default
#line hidden
            
#line 29 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

#line default
#line hidden
#line 29 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ID = "SessionProgrammaticPopup";

#line default
#line hidden
#line 29 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Starts with display:none so the box stays invisible until the extender's client
            // behavior shows it.
            @__ctrl.Attributes["Style"] = "display: none";

#line default
#line hidden
#line 29 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.CssClass = "modalPopup";

#line default
#line hidden
            // Child order: whitespace, the hidden target button, whitespace, the drag-handle
            // panel, whitespace.
            System.Web.UI.LiteralControl @__parser1 = @__BuildControl__control5();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser1);

#line default
#line hidden
            System.Web.UI.WebControls.Button @__parser2 = @__BuildControlSessionHiddenTargetControlForModalPopup();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser2);

#line default
#line hidden
            System.Web.UI.LiteralControl @__parser3 = @__BuildControl__control6();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser3);

#line default
#line hidden
            System.Web.UI.WebControls.Panel @__parser4 = @__BuildControlSessionProgrammaticPopupDragHandle();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser4);

#line default
#line hidden
            System.Web.UI.LiteralControl @__parser5 = @__BuildControl__control11();

#line 31 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser5);

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 687;
            parameters[3] = 1291;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 51 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the whitespace literal between the popup panel and the extender in the template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 51 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"
");

#line default
#line hidden
#line 51 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.TemplateControl = this;

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1978;
            parameters[3] = 2;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the ModalPopupExtender, which ties the other pieces together by ID string.
        /// TargetControlID names the hidden button, PopupControlID the outer panel and
        /// PopupDragHandleControlID the inner panel. Renaming any of those controls means updating
        /// the matching string here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private AjaxControlToolkit.ModalPopupExtender @__BuildControlSessionProgrammaticModalPopup() {
            AjaxControlToolkit.ModalPopupExtender @__ctrl;

#line default
#line hidden
            
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new AjaxControlToolkit.ModalPopupExtender();

#line default
#line hidden
            
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            this.SessionProgrammaticModalPopup = @__ctrl;

#line default
#line hidden
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.TemplateControl = this;

#line default
#line hidden
            
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

#line default
#line hidden
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ID = "SessionProgrammaticModalPopup";

#line default
#line hidden
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Client-side behavior ID, under which page script can look up this popup's behavior.
            @__ctrl.BehaviorID = "SessionProgrammaticModalPopupBehavior";

#line default
#line hidden
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.TargetControlID = "SessionHiddenTargetControlForModalPopup";

#line default
#line hidden
            
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.PopupControlID = "SessionProgrammaticPopup";

#line default
#line hidden
            
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // CSS class applied to the overlay drawn behind the popup while it is shown.
            @__ctrl.BackgroundCssClass = "modalBackground";

#line default
#line hidden
            
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.DropShadow = true;

#line default
#line hidden
            
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Calls the onCancel function defined in the first literal when the popup is
            // cancelled.
            @__ctrl.OnCancelScript = "onCancel()";

#line default
#line hidden
            
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.PopupDragHandleControlID = "SessionProgrammaticPopupDragHandle";

#line default
#line hidden
            
#line 52 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // The popup is repositioned when the browser window scrolls, so it stays in view.
            @__ctrl.RepositionMode = AjaxControlToolkit.ModalPopupRepositionMode.RepositionOnWindowScroll;

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1980;
            parameters[3] = 479;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 80 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the newline literal that ends the UpdatePanel template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 80 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"
");

#line default
#line hidden
#line 80 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.TemplateControl = this;

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 2459;
            parameters[3] = 2;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 27 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Template build method for the UpdatePanel's content. The UpdatePanel's compiled template
        /// calls it with the container to fill, and it adds five controls in markup order: a
        /// literal, the popup panel, a literal, the extender and a literal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control3(System.Web.UI.Control @__ctrl) {

#line default
#line hidden
            System.Web.UI.LiteralControl @__parser1 = @__BuildControl__control4();

#line 28 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser1);

#line default
#line hidden
            // The popup panel is built before the extender; the extender refers to it only by ID
            // string, not by reference.
            System.Web.UI.WebControls.Panel @__parser2 = @__BuildControlSessionProgrammaticPopup();

#line 78 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser2);

#line default
#line hidden
            System.Web.UI.LiteralControl @__parser3 = @__BuildControl__control12();

#line 78 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser3);

#line default
#line hidden
            AjaxControlToolkit.ModalPopupExtender @__parser4 = @__BuildControlSessionProgrammaticModalPopup();

#line 78 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser4);

#line default
#line hidden
            System.Web.UI.LiteralControl @__parser5 = @__BuildControl__control13();

#line 81 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser5);

#line default
#line hidden
        }
        
        #line default
        #line hidden
        
        #line 26 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds UpdatePanel1. Its content is supplied as a compiled template wrapping
        /// __BuildControl__control3, so the popup controls are created only when the UpdatePanel
        /// instantiates that template, not in this method. Fields such as lblMessage and OkButton
        /// stay null until then.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel @__ctrl;

#line default
#line hidden
            
#line 26 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.UpdatePanel();

#line default
#line hidden
            
#line 26 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            this.UpdatePanel1 = @__ctrl;

#line default
#line hidden
            
#line 26 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            // Registers __BuildControl__control3 as the template build method.
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control3));

#line default
#line hidden
#line 26 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.ID = "UpdatePanel1";

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 616;
            parameters[3] = 1883;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 83 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Builds the trailing whitespace literal after the UpdatePanel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;

#line default
#line hidden
            
#line 83 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl = new System.Web.UI.LiteralControl(@"


");

#line default
#line hidden
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 2499;
            parameters[3] = 6;
            parameters[4] = true;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 1 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Root of the build. It adds the stylesheet-and-script literal, the UpdatePanel and a
        /// trailing literal to this control, in that order, so the links and the onCancel script
        /// render before the popup markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(usercontrols_sessionmessagebox_ascx @__ctrl) {
            System.Web.UI.LiteralControl @__parser1 = @__BuildControl__control2();

#line 20 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser1);

#line default
#line hidden
            System.Web.UI.UpdatePanel @__parser2 = @__BuildControlUpdatePanel1();

#line 20 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser2);

#line default
#line hidden
            System.Web.UI.LiteralControl @__parser3 = @__BuildControl__control14();

#line 20 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
            @__ctrl.Controls.Add(@__parser3);

#line default
#line hidden
        }
        
        #line default
        #line hidden
        
        #line 1 "C:\eclipse\workspace\LunaWeb\UserControls\SessionMessageBox.ascx"
        /// <summary>
        /// Runs base initialization first and then builds the control tree, before the control's
        /// Init and Load events.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }

#line default
#line hidden
        
        /// <summary>
        /// Resolved once, when the class's static fields are initialized; a null result disables
        /// tracing for every instance of this class.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");
    }
}
namespace __ASP {
    using System;
    
    
    /// <summary>
    ///FastObjectFactory_app_web_sessionmessagebox_ascx_6bb32623 class.
    ///</summary>
    ///<remarks>
    ///Auto-generated class.
    ///</remarks>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_sessionmessagebox_ascx_6bb32623 {
        /// <summary>
        /// Private constructor; the class is used only through its static member.
        /// </summary>
        private FastObjectFactory_app_web_sessionmessagebox_ascx_6bb32623() {
        }
        
        /// <summary>
        /// Returns a new control instance through its parameterless constructor.
        /// </summary>
        private static object Create_ASP_usercontrols_sessionmessagebox_ascx() {
            return new ASP.usercontrols_sessionmessagebox_ascx();
        }
    }
}

#pragma warning restore 1591
