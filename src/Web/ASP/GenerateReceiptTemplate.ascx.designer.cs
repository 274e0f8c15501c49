namespace ASP
{
    /// <summary>
    /// samplelogin_generatereceipttemplate_ascx class.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class samplelogin_generatereceipttemplate_ascx : global::GenerateReceiptTemplate {
        
        private static bool @__initialized;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public samplelogin_generatereceipttemplate_ascx() {
            this.AppRelativeVirtualPath = "~/SampleLogin/GenerateReceiptTemplate.ascx";
            if ((global::ASP.samplelogin_generatereceipttemplate_ascx.@__initialized == false)) {
                global::ASP.samplelogin_generatereceipttemplate_ascx.@__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n<link href=\"../Css/AjaxStyles.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n<style type=\"text/css\">\r\n    .style1\r\n    {\r\n        width: 445px;\r\n    }\r\n</style>\r\n\r\n<script language=\"javascript\" type=\"text/javascript\">\r\n\tfunction printStatement()\r\n\t{\r\n\t\tvar owin = window.open(\"\", \"PrintWindow\", \"height=100, width=100, top=0, left=0\")\r\n\t\towin.document.body.innerHTML = receiptDiv.innerHTML;\r\n\t\towin.print();\r\n\t\towin.close();\t\t\t\r\n\t}\r\n</script>\r\n\r\n");
            object[] @__trace_data2 = new object[] {
                    @__ctrl,
                    null,
                    229,
                    443,
                    true};
            @__PageInspector_SetTraceData(@__trace_data2);
            return @__ctrl;
        }

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helpers;
            helpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Pu" +
                    "blicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            return null;
        }
        private void @__PageInspector_SetTraceData(object[] parameters) {
            if ((@__PageInspector_SetTraceDataMethod != null)) {
                @__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n        ");
            @__ctrl.TemplateControl = this;
            object[] @__trace_data4 = new object[] {
                    @__ctrl,
                    null,
                    745,
                    10,
                    true};
            @__PageInspector_SetTraceData(@__trace_data4);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            ");
            object[] @__trace_data5 = new object[] {
                    @__ctrl,
                    null,
                    843,
                    14,
                    true};
            @__PageInspector_SetTraceData(@__trace_data5);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlhiddenTargetControlForModalPopup() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.hiddenTargetControlForModalPopup = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "hiddenTargetControlForModalPopup";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "display: none");
            object[] @__trace_data6 = new object[] {
                    @__ctrl,
                    null,
                    857,
                    89,
                    false};
            @__PageInspector_SetTraceData(@__trace_data6);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            ");
            object[] @__trace_data7 = new object[] {
                    @__ctrl,
                    null,
                    946,
                    14,
                    true};
            @__PageInspector_SetTraceData(@__trace_data7);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            ");
            object[] @__trace_data8 = new object[] {
                    @__ctrl,
                    null,
                    1117,
                    14,
                    true};
            @__PageInspector_SetTraceData(@__trace_data8);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlReceiptPopupDragHandle() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.ReceiptPopupDragHandle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ReceiptPopupDragHandle";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "cursor: move; background-color: #DDDDDD;\r\n                border: solid 1px Gray; color: Black");
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control7();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            object[] @__trace_data9 = new object[] {
                    @__ctrl,
                    null,
                    960,
                    183,
                    false};
            @__PageInspector_SetTraceData(@__trace_data9);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n            <div id=\"receiptDiv\">\r\n                <table border=\"1\" style=\"background-color:#eceded;text-align:left\">\r\n                    <tr>\r\n                        <td colspan=\"2\" align=\"center\">\r\n                            <b>SAMPLE RECEIPT</b>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            SAMPLE NO :\r\n                        </td>\r\n                        <td>\r\n                            &nbsp;");
            object[] @__trace_data10 = new object[] {
                    @__ctrl,
                    null,
                    1143,
                    506,
                    true};
            @__PageInspector_SetTraceData(@__trace_data10);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlSampleNoLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.SampleNoLabel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SampleNoLabel";
            object[] @__trace_data11 = new object[] {
                    @__ctrl,
                    null,
                    1649,
                    57,
                    false};
            @__PageInspector_SetTraceData(@__trace_data11);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            LOCATION CODE\r\n                        </td>\r\n                        <td>\r\n                            &nbsp;");
            object[] @__trace_data12 = new object[] {
                    @__ctrl,
                    null,
                    1706,
                    254,
                    true};
            @__PageInspector_SetTraceData(@__trace_data12);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLocationCodeLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LocationCodeLabel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LocationCodeLabel";
            object[] @__trace_data13 = new object[] {
                    @__ctrl,
                    null,
                    1960,
                    61,
                    false};
            @__PageInspector_SetTraceData(@__trace_data13);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            LOCATION DESCRIPTION:\r\n                        </td>\r\n                        <td>\r\n                            &nbsp;");
            object[] @__trace_data14 = new object[] {
                    @__ctrl,
                    null,
                    2021,
                    262,
                    true};
            @__PageInspector_SetTraceData(@__trace_data14);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLocationDescLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.LocationDescLabel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "LocationDescLabel";
            object[] @__trace_data15 = new object[] {
                    @__ctrl,
                    null,
                    2283,
                    61,
                    false};
            @__PageInspector_SetTraceData(@__trace_data15);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control11() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            COLLECTION DATE:\r\n                        </td>\r\n                        <td>\r\n                            &nbsp;");
            object[] @__trace_data16 = new object[] {
                    @__ctrl,
                    null,
                    2344,
                    257,
                    true};
            @__PageInspector_SetTraceData(@__trace_data16);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlCollectionDateLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.CollectionDateLabel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.Text = "CollectionDateLabel";
            @__ctrl.ID = "CollectionDateLabel";
            object[] @__trace_data17 = new object[] {
                    @__ctrl,
                    null,
                    2601,
                    90,
                    false};
            @__PageInspector_SetTraceData(@__trace_data17);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control12() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            PROJECT ACCOUNT CODE:\r\n                        </td>\r\n                        <td>\r\n                            &nbsp;\r\n                            ");
            object[] @__trace_data18 = new object[] {
                    @__ctrl,
                    null,
                    2691,
                    292,
                    true};
            @__PageInspector_SetTraceData(@__trace_data18);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlProjectAccountCodeLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.ProjectAccountCodeLabel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ProjectAccountCodeLabel";
            object[] @__trace_data19 = new object[] {
                    @__ctrl,
                    null,
                    2983,
                    67,
                    false};
            @__PageInspector_SetTraceData(@__trace_data19);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control13() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>\r\n                            ANALYSIS ORDERED\r\n                        </td>\r\n                        <td>\r\n                            &nbsp;");
            object[] @__trace_data20 = new object[] {
                    @__ctrl,
                    null,
                    3050,
                    257,
                    true};
            @__PageInspector_SetTraceData(@__trace_data20);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlAnalysisOrderedLabel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.AnalysisOrderedLabel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "AnalysisOrderedLabel";
            object[] @__trace_data21 = new object[] {
                    @__ctrl,
                    null,
                    3307,
                    64,
                    false};
            @__PageInspector_SetTraceData(@__trace_data21);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control14() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td colspan=\"2\">\r\n                            Received by ... ___________________________________\r\n                        </td>\r\n                    </tr>\r\n                </table>\r\n            </div>\r\n            <table>\r\n                <tr>\r\n                    <td>\r\n                        ");
            object[] @__trace_data22 = new object[] {
                    @__ctrl,
                    null,
                    3371,
                    406,
                    true};
            @__PageInspector_SetTraceData(@__trace_data22);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlPrintButton() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.PrintButton = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "PrintButton";
            @__ctrl.Text = "Print";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(56, System.Web.UI.WebControls.UnitType.Point);
            object[] @__trace_data23 = new object[] {
                    @__ctrl,
                    null,
                    3777,
                    72,
                    false};
            @__PageInspector_SetTraceData(@__trace_data23);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control15() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    </td>\r\n                    <td>\r\n                        ");
            object[] @__trace_data24 = new object[] {
                    @__ctrl,
                    null,
                    3849,
                    79,
                    true};
            @__PageInspector_SetTraceData(@__trace_data24);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlOkButton() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.OkButton = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "OkButton";
            @__ctrl.Text = "Ok";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(56, System.Web.UI.WebControls.UnitType.Point);
            @__ctrl.Click += new System.EventHandler(this.OkButton_Click);
            object[] @__trace_data25 = new object[] {
                    @__ctrl,
                    null,
                    3928,
                    91,
                    false};
            @__PageInspector_SetTraceData(@__trace_data25);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        ");
            object[] @__trace_data26 = new object[] {
                    @__ctrl,
                    null,
                    4019,
                    82,
                    true};
            @__PageInspector_SetTraceData(@__trace_data26);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlReceiptPopup() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.ReceiptPopup = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ReceiptPopup";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Style", "display: none");
            @__ctrl.CssClass = "modalPopup";
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control5();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Button @__ctrl3;
            @__ctrl3 = this.@__BuildControlhiddenTargetControlForModalPopup();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Panel @__ctrl5;
            @__ctrl5 = this.@__BuildControlReceiptPopupDragHandle();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.LiteralControl @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.Label @__ctrl7;
            @__ctrl7 = this.@__BuildControlSampleNoLabel();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.LiteralControl @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.Label @__ctrl9;
            @__ctrl9 = this.@__BuildControlLocationCodeLabel();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.LiteralControl @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.Label @__ctrl11;
            @__ctrl11 = this.@__BuildControlLocationDescLabel();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.LiteralControl @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.Label @__ctrl13;
            @__ctrl13 = this.@__BuildControlCollectionDateLabel();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.LiteralControl @__ctrl14;
            @__ctrl14 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.WebControls.Label @__ctrl15;
            @__ctrl15 = this.@__BuildControlProjectAccountCodeLabel();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.LiteralControl @__ctrl16;
            @__ctrl16 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.WebControls.Label @__ctrl17;
            @__ctrl17 = this.@__BuildControlAnalysisOrderedLabel();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.LiteralControl @__ctrl18;
            @__ctrl18 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.WebControls.Button @__ctrl19;
            @__ctrl19 = this.@__BuildControlPrintButton();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.LiteralControl @__ctrl20;
            @__ctrl20 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl20);
            System.Web.UI.WebControls.Button @__ctrl21;
            @__ctrl21 = this.@__BuildControlOkButton();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.LiteralControl @__ctrl22;
            @__ctrl22 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl22);
            object[] @__trace_data27 = new object[] {
                    @__ctrl,
                    null,
                    755,
                    3358,
                    false};
            @__PageInspector_SetTraceData(@__trace_data27);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control17() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n        ");
            @__ctrl.TemplateControl = this;
            object[] @__trace_data28 = new object[] {
                    @__ctrl,
                    null,
                    4113,
                    10,
                    true};
            @__PageInspector_SetTraceData(@__trace_data28);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.ModalPopupExtender @__BuildControlReceiptModalPopup() {
            AjaxControlToolkit.ModalPopupExtender @__ctrl;
            @__ctrl = new AjaxControlToolkit.ModalPopupExtender();
            this.ReceiptModalPopup = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ReceiptModalPopup";
            @__ctrl.BehaviorID = "ReceiptModalPopupBehavior";
            @__ctrl.TargetControlID = "hiddenTargetControlForModalPopup";
            @__ctrl.PopupControlID = "ReceiptPopup";
            @__ctrl.BackgroundCssClass = "modalBackground";
            @__ctrl.DropShadow = true;
            @__ctrl.PopupDragHandleControlID = "ReceiptPopupDragHandle";
            @__ctrl.RepositionMode = AjaxControlToolkit.ModalPopupRepositionMode.RepositionOnWindowResizeAndScroll;
            object[] @__trace_data29 = new object[] {
                    @__ctrl,
                    null,
                    4123,
                    405,
                    false};
            @__PageInspector_SetTraceData(@__trace_data29);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control18() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    ");
            @__ctrl.TemplateControl = this;
            object[] @__trace_data30 = new object[] {
                    @__ctrl,
                    null,
                    4528,
                    6,
                    true};
            @__PageInspector_SetTraceData(@__trace_data30);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Panel @__ctrl3;
            @__ctrl3 = this.@__BuildControlReceiptPopup();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl4);
            AjaxControlToolkit.ModalPopupExtender @__ctrl5;
            @__ctrl5 = this.@__BuildControlReceiptModalPopup();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.LiteralControl @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl6);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.UpdatePanel @__BuildControlUpdatePanel1() {
            System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            @__ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control3));
            @__ctrl.ID = "UpdatePanel1";
            object[] @__trace_data31 = new object[] {
                    @__ctrl,
                    null,
                    672,
                    3900,
                    false};
            @__PageInspector_SetTraceData(@__trace_data31);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control19() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n");
            object[] @__trace_data32 = new object[] {
                    @__ctrl,
                    null,
                    4572,
                    2,
                    true};
            @__PageInspector_SetTraceData(@__trace_data32);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.samplelogin_generatereceipttemplate_ascx @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.UpdatePanel @__ctrl3;
            @__ctrl3 = this.@__BuildControlUpdatePanel1();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.LiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl4);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
        
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");
    }
}
