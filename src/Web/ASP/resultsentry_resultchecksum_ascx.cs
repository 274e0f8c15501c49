/*
 * Builds the child controls of the result-checksum pop-up user control and fills the protected
 * fields that its base class ResultsEntry_ResultCheckSum reads in Page_Load, DisplayWindow,
 * BindGrid and btnOk_Click. FrameworkInitialize calls __BuildControlTree, which adds a stylesheet
 * literal, an UpdatePanel and a trailing literal. The UpdatePanel's content template builds a
 * hidden Panel and a ModalPopupExtender. The Panel holds a hidden target button, a grey handle, a
 * message label, an Infragistics WebDataGrid with four bound columns and paging, and an OK image
 * button. Each builder creates one control, stores it in its field and passes it to a trace helper
 * that is looked up once by reflection.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Infragistics.Web.UI;
    using Infragistics.Web.UI.GridControls;
    using AjaxControlToolkit;
    
    /// <summary>
    /// This is the concrete control type for ~/ResultsEntry/ResultCheckSum.ascx. The event handling
    /// lives in the base class, and this class only creates the controls that the base class's
    /// fields point to.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class resultsentry_resultchecksum_ascx : global::ResultsEntry_ResultCheckSum {
        
        static private bool __initialized;
        [System.Diagnostics.DebuggerNonUserCode()]
        public resultsentry_resultchecksum_ascx() {
            // Records which .ascx file this instance stands for. TemplateControl uses this path as
            // the control's own location, for example as the base for ResolveUrl.
            this.AppRelativeVirtualPath = "~/ResultsEntry/ResultCheckSum.ascx";
            if ((global::ASP.resultsentry_resultchecksum_ascx.@__initialized == false)) {
                global::ASP.resultsentry_resultchecksum_ascx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                // The literal is written to the response verbatim, so the browser resolves these
                // relative links against the URL of the hosting page, not the .ascx. For a page at
                // /App/X/Y/Page.aspx, ../../Css/LWCss.css becomes /App/Css/LWCss.css.
                __ctrl = new global::System.Web.UI.LiteralControl(@"
<link href=""../../Css/GalleVan.css"" rel=""stylesheet"" type=""text/css"" />
<link href=""../../Css/LWCss.css"" rel=""stylesheet"" type=""text/css"" />
");
                
            // This is the argument list for the trace helper: the control, a null, two integers
            // and a flag. In this class the flag is true for every literal and false for every
            // named server control. Grid columns and paging behaviours are never traced.
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                436, 
                148, 
                true
                            };
            // When the helper method was not found, this call does nothing and the control is
            // returned as built.
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }

        /// <summary>
        /// The lookup uses throwIfNotFound false, so a missing tracing assembly yields a null type
        /// instead of an exception. The method then returns null rather than failing class
        /// initialization.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type t = System.Type.GetType(@"Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", /*throwIfNotFound*/false, /*ignoreCase*/false);
            // A null result here leaves __PageInspector_SetTraceDataMethod null, which turns every
            // later trace call into a no-op.
            return ((t != null) ? t.GetMethod(helperName) : null);
        }

        /// <summary>
        /// The method is invoked with a null target, so it must be static. The array is spread as
        /// the argument list, so its five elements must match the helper's parameter count, or
        /// Invoke throws TargetParameterCountException.
        /// </summary>
        private void @__PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control4() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                __ctrl = new global::System.Web.UI.LiteralControl(@"
        ");
                // Marks this user control as the literal's template owner. The same assignment
                // appears on each direct child of the UpdatePanel template built in
                // __BuildControl__control3: this literal, the pop-up panel, the literal after it
                // and the extender. It does not appear on the controls nested inside the panel.
                __ctrl.TemplateControl = this;
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                750, 
                10, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control5() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                // This is the whitespace that opens the pop-up panel. It is the first of the
                // panel's eleven children.
                __ctrl = new global::System.Web.UI.LiteralControl(@"
            ");
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                932, 
                14, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Button @__BuildControlhiddenTargetControlForModalPopup() {
            global::System.Web.UI.WebControls.Button __ctrl;
            
                        // The extender needs a target control. This button is kept in the page but
                        // hidden with display: none so no one can click it. The pop-up is opened
                        // from the server instead, when DisplayWindow calls CheckSumPopUp.Show().
                        __ctrl = new global::System.Web.UI.WebControls.Button();
                        // The field is set before any property so that the base class works with
                        // this exact instance. Applying the page's stylesheet skin before the ID
                        // and other settings lets the explicit values below override the skin.
                        this.@hiddenTargetControlForModalPopup = __ctrl;
                        __ctrl.ApplyStyleSheetSkin(this.Page);
                        __ctrl.ID = "hiddenTargetControlForModalPopup";
                        
                    ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "display: none");
                    // The trace call comes after the ID and style are set, so the helper receives
                    // the fully configured button.
                    object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                946, 
                89, 
                false
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);

            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control6() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                __ctrl = new global::System.Web.UI.LiteralControl(@"
            ");
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                1035, 
                14, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control7() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                __ctrl = new global::System.Web.UI.LiteralControl(@"
            ");
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                1209, 
                14, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlResultCheckSumPopUpHandle() {
            global::System.Web.UI.WebControls.Panel __ctrl;
            
                        // This is the grey bar at the top of the pop-up, styled with a move
                        // cursor. Its only child is the whitespace literal from
                        // __BuildControl__control7.
                        __ctrl = new global::System.Web.UI.WebControls.Panel();
                        this.@ResultCheckSumPopUpHandle = __ctrl;
                        __ctrl.ApplyStyleSheetSkin(this.Page);
                        __ctrl.ID = "ResultCheckSumPopUpHandle";
                        
                    ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "cursor: move; background-color: #DDDDDD;\r\n                border: solid 1px Gray; color: Black");
                    
                    System.Web.UI.LiteralControl __ctrl1;
                    __ctrl1 = this.@__BuildControl__control7();
                    // AddParsedSubObject appends the literal to the panel's Controls collection,
                    // the same way nested markup content would be added.
                    System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
                    __parser.AddParsedSubObject(__ctrl1);

                    object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                1049, 
                186, 
                false
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);

            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control8() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                // Opens the pop-up's three-row table. The markup is split over
                // __BuildControl__control8, 9, 17 and 18, with the label, grid and OK button
                // placed between them. Editing one of these literals without the others breaks the
                // table's nesting.
                __ctrl = new global::System.Web.UI.LiteralControl(@"
            <table class=""TableStyle TabsBackground_ResultTemplate"">
                <tr>
                    <td align=""left"" height=""20px"" bgcolor=""#bbc6d4"">
                        ");
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                1235, 
                189, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblCheckSumMsg() {
            global::System.Web.UI.WebControls.Label __ctrl;
            
                        // The label starts with no text. On the first, non-postback load,
                        // Page_Load fills it with the localized text for "Invalid result row(s)".
                        __ctrl = new global::System.Web.UI.WebControls.Label();
                        this.@lblCheckSumMsg = __ctrl;
                        __ctrl.ApplyStyleSheetSkin(this.Page);
                        __ctrl.ID = "lblCheckSumMsg";
                        // The Screen_Name class styles the label as the heading in the first table
                        // cell.
                        __ctrl.CssClass = "Screen_Name";
                        object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                1424, 
                81, 
                false
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);

            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control9() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                __ctrl = new global::System.Web.UI.LiteralControl(@"
                    </td>
                </tr>
                <tr>
                    <td align=""center"">
                        ");
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                1505, 
                139, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control11() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            
            // Each DataFieldName must match a column in the DataTable held in Session["CHECKSUM"].
            // BindGrid also reads the SampleNo, Acode and Analyte columns from that table when
            // writing audit entries.
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            __ctrl.DataFieldName = "SampleNo";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "SampleNo";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "SampleNo";
            ((Infragistics.Web.UI.GridControls.GridField)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(70, System.Web.UI.WebControls.UnitType.Pixel);
            
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control12() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // BindGrid writes Acode first in each audit value. For example, Acode "A1" with
            // Analyte "O'Brien test" becomes "A1,O''Brien test".
            __ctrl.DataFieldName = "Acode";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "Acode";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Acode";
            ((Infragistics.Web.UI.GridControls.GridField)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Pixel);
            
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control13() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            __ctrl.DataFieldName = "Analyte";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "Analyte";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Analyte";
            ((Infragistics.Web.UI.GridControls.GridField)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(150, System.Web.UI.WebControls.UnitType.Pixel);
            
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.BoundDataField @__BuildControl__control14() {
            Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            
            __ctrl = new Infragistics.Web.UI.GridControls.BoundDataField();
            // Result is shown in the grid only. BindGrid never puts it into the audit entries.
            __ctrl.DataFieldName = "Result";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "Result";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "Result";
            ((Infragistics.Web.UI.GridControls.GridField)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel);
            
            // The four column widths are 70 + 100 + 150 + 80 = 400 px, which fits inside the
            // grid's 450 px width.
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control10(Infragistics.Web.UI.GridControls.GridFieldCollection @__ctrl) {
            
                        Infragistics.Web.UI.GridControls.BoundDataField __ctrl1;
                        __ctrl1 = this.@__BuildControl__control11();
                        @__ctrl.Add(__ctrl1);
                        
                        Infragistics.Web.UI.GridControls.BoundDataField __ctrl2;
                        __ctrl2 = this.@__BuildControl__control12();
                        @__ctrl.Add(__ctrl2);
                        
                        Infragistics.Web.UI.GridControls.BoundDataField __ctrl3;
                        __ctrl3 = this.@__BuildControl__control13();
                        @__ctrl.Add(__ctrl3);
                        
                        Infragistics.Web.UI.GridControls.BoundDataField __ctrl4;
                        __ctrl4 = this.@__BuildControl__control14();
                        @__ctrl.Add(__ctrl4);
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.Paging @__BuildControl__control16() {
            Infragistics.Web.UI.GridControls.Paging __ctrl;
            
                        // With PageSize 20, a session table of 45 rows shows as three pages of 20,
                        // 20 and 5 rows. Page_Load rebinds the session table on every request,
                        // which gives paging the rows again after each postback.
                        __ctrl = new Infragistics.Web.UI.GridControls.Paging();
                        __ctrl.PagerMode = Infragistics.Web.UI.GridControls.PagerMode.NumericFirstLast;
                        __ctrl.PageSize = 20;
                        __ctrl.QuickPages = 4;
            
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control15(Infragistics.Web.UI.GridControls.Behaviors @__ctrl) {
            
                        Infragistics.Web.UI.GridControls.Paging __ctrl1;
                        __ctrl1 = this.@__BuildControl__control16();
                        ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(@__ctrl)).Add(((Infragistics.Web.UI.GridControls.GridBehavior)(__ctrl1)));
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private Infragistics.Web.UI.GridControls.WebDataGrid @__BuildControlResultCheckSumView() {
            Infragistics.Web.UI.GridControls.WebDataGrid __ctrl;
            
                    // The grid is stored in ResultCheckSumView. Page_Load, DisplayWindow and
                    // BindGrid all bind to it through that field.
                    __ctrl = new Infragistics.Web.UI.GridControls.WebDataGrid();
                    this.@ResultCheckSumView = __ctrl;
                    __ctrl.ApplyStyleSheetSkin(this.Page);
                    __ctrl.ID = "ResultCheckSumView";
                    // With AutoGenerateColumns false, only the four columns built in
                    // __BuildControl__control10 appear, however many columns the session table
                    // has.
                    __ctrl.AutoGenerateColumns = false;
                    __ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
                    ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(__ctrl)).StyleSetName = "Default";
                    ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(__ctrl)).DataKeyFields = "SampleNo, Acode,Analyte";
                    // The 480 by 450 px grid sits inside the 545 by 500 px pop-up panel.
                    // ScrollBars Auto on the panel handles any overflow.
                    __ctrl.Height = new System.Web.UI.WebControls.Unit(480, System.Web.UI.WebControls.UnitType.Pixel);
                    __ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
                    __ctrl.AltItemCssClass = "RowAlternateStyleDefault";
                    __ctrl.ItemCssClass = "RowStyleDefault";
                    
                    // Columns are built before behaviours, so the grid is complete before the
                    // trace call below receives it.
                    this.__BuildControl__control10(__ctrl.Columns);
                    
                    this.__BuildControl__control15(__ctrl.Behaviors);
                    object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                1644, 
                1462, 
                false
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);

            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control17() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                __ctrl = new global::System.Web.UI.LiteralControl(@"
                    </td>
                </tr>
                <tr>
                    <td align=""center"">
                        ");
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                3106, 
                139, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlbtnOk() {
            global::System.Web.UI.WebControls.ImageButton __ctrl;
            
                        // The ImageUrl is not set here. Page_Load builds it from
                        // Session["SelLanguage"] in upper case, so "en" gives
                        // ../images/EN/option_ok_hov.gif. A null session value gives "" and
                        // therefore ../images//option_ok_hov.gif.
                        __ctrl = new global::System.Web.UI.WebControls.ImageButton();
                        this.@btnOk = __ctrl;
                        __ctrl.ApplyStyleSheetSkin(this.Page);
                        // The ID "btnOk" is the string the extender's OkControlID refers to.
                        // Renaming one without the other unlinks the OK button from the pop-up.
                        __ctrl.ID = "btnOk";
                        __ctrl.Width = new System.Web.UI.WebControls.Unit(89, System.Web.UI.WebControls.UnitType.Pixel);
                        __ctrl.Height = new System.Web.UI.WebControls.Unit(32, System.Web.UI.WebControls.UnitType.Pixel);
                        
                    ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("border", "0");
                    ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "cursor: pointer;");
                    // Because CausesValidation is false, clicking OK does not run any validators
                    // on the hosting page. On the server the click reaches btnOk_Click, which
                    // calls CheckSumPopUp.Hide().
                    __ctrl.CausesValidation = false;
                    object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                3245, 
                159, 
                false
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);

            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control18() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                // Closes the table that __BuildControl__control8 opened. This is the last child of
                // the pop-up panel.
                __ctrl = new global::System.Web.UI.LiteralControl(@"
                    </td>
                </tr>
            </table>
        ");
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                3404, 
                82, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlResultCheckSumPopUp() {
            global::System.Web.UI.WebControls.Panel __ctrl;
            
                    // The panel starts with display: none, so it stays hidden until the extender
                    // shows it. It holds the hidden target button, the handle, the label, the grid
                    // and the OK button.
                    __ctrl = new global::System.Web.UI.WebControls.Panel();
                    this.@ResultCheckSumPopUp = __ctrl;
                    __ctrl.TemplateControl = this;
                    __ctrl.ApplyStyleSheetSkin(this.Page);
                    // The ID "ResultCheckSumPopUp" is the value of the extender's PopupControlID.
                    __ctrl.ID = "ResultCheckSumPopUp";
                    
                    ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "display: none;margin-top:20px;");
                    __ctrl.Height = new System.Web.UI.WebControls.Unit(545, System.Web.UI.WebControls.UnitType.Pixel);
                    __ctrl.Width = new System.Web.UI.WebControls.Unit(500, System.Web.UI.WebControls.UnitType.Pixel);
                    __ctrl.CssClass = "modalPopup";
                    __ctrl.ScrollBars = System.Web.UI.WebControls.ScrollBars.Auto;
                    
                    // Children are appended in markup order, and that order is the render order.
                    // Moving one of these calls moves its control in the HTML and can break the
                    // table that the literals open and close.
                    System.Web.UI.LiteralControl __ctrl1;
                    __ctrl1 = this.@__BuildControl__control5();
                    System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
                    __parser.AddParsedSubObject(__ctrl1);
                    
                    global::System.Web.UI.WebControls.Button __ctrl2;
                    __ctrl2 = this.@__BuildControlhiddenTargetControlForModalPopup();
                    __parser.AddParsedSubObject(__ctrl2);
                    
                    System.Web.UI.LiteralControl __ctrl3;
                    __ctrl3 = this.@__BuildControl__control6();
                    __parser.AddParsedSubObject(__ctrl3);
                    
                    global::System.Web.UI.WebControls.Panel __ctrl4;
                    __ctrl4 = this.@__BuildControlResultCheckSumPopUpHandle();
                    __parser.AddParsedSubObject(__ctrl4);
                    
                    System.Web.UI.LiteralControl __ctrl5;
                    __ctrl5 = this.@__BuildControl__control8();
                    __parser.AddParsedSubObject(__ctrl5);
                    
                    global::System.Web.UI.WebControls.Label __ctrl6;
                    __ctrl6 = this.@__BuildControllblCheckSumMsg();
                    __parser.AddParsedSubObject(__ctrl6);
                    
                    System.Web.UI.LiteralControl __ctrl7;
                    __ctrl7 = this.@__BuildControl__control9();
                    __parser.AddParsedSubObject(__ctrl7);
                    
                    Infragistics.Web.UI.GridControls.WebDataGrid __ctrl8;
                    __ctrl8 = this.@__BuildControlResultCheckSumView();
                    __parser.AddParsedSubObject(__ctrl8);
                    
                    System.Web.UI.LiteralControl __ctrl9;
                    __ctrl9 = this.@__BuildControl__control17();
                    __parser.AddParsedSubObject(__ctrl9);
                    
                    global::System.Web.UI.WebControls.ImageButton __ctrl10;
                    __ctrl10 = this.@__BuildControlbtnOk();
                    __parser.AddParsedSubObject(__ctrl10);
                    
                    System.Web.UI.LiteralControl __ctrl11;
                    __ctrl11 = this.@__BuildControl__control18();
                    __parser.AddParsedSubObject(__ctrl11);
                    
                    object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                760, 
                2738, 
                false
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);

            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control19() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                __ctrl = new global::System.Web.UI.LiteralControl(@"
        ");
                __ctrl.TemplateControl = this;
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                3498, 
                10, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::AjaxControlToolkit.ModalPopupExtender @__BuildControlCheckSumPopUp() {
            global::AjaxControlToolkit.ModalPopupExtender __ctrl;
            
                    // The extender ties the pop-up together: the hidden button is its target, the
                    // panel is the pop-up, and btnOk is the OK control. Each ID string must equal
                    // the ID set on that control, and all of them live in this user control's
                    // naming container.
                    __ctrl = new global::AjaxControlToolkit.ModalPopupExtender();
                    this.@CheckSumPopUp = __ctrl;
                    __ctrl.TemplateControl = this;
                    __ctrl.ApplyStyleSheetSkin(this.Page);
                    __ctrl.ID = "CheckSumPopUp";
                    __ctrl.TargetControlID = "hiddenTargetControlForModalPopup";
                    __ctrl.PopupControlID = "ResultCheckSumPopUp";
                    // The modalBackground class styles the layer the extender places behind the
                    // pop-up to cover the page.
                    __ctrl.BackgroundCssClass = "modalBackground";
                    __ctrl.DropShadow = false;
                    __ctrl.OkControlID = "btnOk";
                    // RepositionOnWindowScroll makes the extender place the pop-up again when the
                    // window scrolls, so it stays in view.
                    __ctrl.RepositionMode = global::AjaxControlToolkit.ModalPopupRepositionMode.RepositionOnWindowScroll;
                    object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                3508, 
                327, 
                false
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);

            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control20() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                __ctrl = new global::System.Web.UI.LiteralControl(@"
    ");
                __ctrl.TemplateControl = this;
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                3835, 
                6, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control3(System.Web.UI.Control @__ctrl) {
            
                    System.Web.UI.LiteralControl __ctrl1;
                    __ctrl1 = this.@__BuildControl__control4();
                    System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
                    __parser.AddParsedSubObject(__ctrl1);
                    
                    global::System.Web.UI.WebControls.Panel __ctrl2;
                    __ctrl2 = this.@__BuildControlResultCheckSumPopUp();
                    __parser.AddParsedSubObject(__ctrl2);
                    
                    System.Web.UI.LiteralControl __ctrl3;
                    __ctrl3 = this.@__BuildControl__control19();
                    __parser.AddParsedSubObject(__ctrl3);
                    
                    global::AjaxControlToolkit.ModalPopupExtender __ctrl4;
                    // The extender is appended after the panel it controls and inside the same
                    // UpdatePanel. A Show or Hide called on the server takes effect when the
                    // panel's content is sent back.
                    __ctrl4 = this.@__BuildControlCheckSumPopUp();
                    __parser.AddParsedSubObject(__ctrl4);
                    
                    System.Web.UI.LiteralControl __ctrl5;
                    __ctrl5 = this.@__BuildControl__control20();
                    __parser.AddParsedSubObject(__ctrl5);
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.UpdatePanel @__BuildControlUpdatePanel1() {
            global::System.Web.UI.UpdatePanel __ctrl;
            
                    // The UpdatePanel wraps the pop-up, the extender and the OK button. Postbacks
                    // from inside it, such as grid paging or OK clicks, refresh only this region
                    // of the page.
                    __ctrl = new global::System.Web.UI.UpdatePanel();
                    this.@UpdatePanel1 = __ctrl;
                    // The template is wrapped around __BuildControl__control3, so its controls are
                    // created by the UpdatePanel and not built here.
                    __ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control3));
                    __ctrl.ID = "UpdatePanel1";
                    object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                584, 
                3295, 
                false
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);

            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control21() {
            global::System.Web.UI.LiteralControl __ctrl;
            
                __ctrl = new global::System.Web.UI.LiteralControl(@"
");
                
            object[] __sfTrackingParams = new object[5] {
                __ctrl, 
                null, 
                3879, 
                2, 
                true
                            };
            this.__PageInspector_SetTraceData(__sfTrackingParams);
            return __ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(resultsentry_resultchecksum_ascx @__ctrl) {
            
                    System.Web.UI.LiteralControl __ctrl1;
                    __ctrl1 = this.@__BuildControl__control2();
                    System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
                    __parser.AddParsedSubObject(__ctrl1);
                    
                    global::System.Web.UI.UpdatePanel __ctrl2;
                    __ctrl2 = this.@__BuildControlUpdatePanel1();
                    __parser.AddParsedSubObject(__ctrl2);
                    
                    System.Web.UI.LiteralControl __ctrl3;
                    __ctrl3 = this.@__BuildControl__control21();
                    __parser.AddParsedSubObject(__ctrl3);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
        
        /// <summary>
        /// The static initializer runs once, before the class is first used. When the tracing
        /// assembly cannot be loaded, the field stays null for the lifetime of the application
        /// domain.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.resultsentry_resultchecksum_ascx.@__PageInspector_LoadHelper("SetTraceData");
    }
}

#pragma warning restore 1591
