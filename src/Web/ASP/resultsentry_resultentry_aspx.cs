/*
 * Builds the control tree and the client script for the result-entry page on top of
 * Result_ResultEntry, which supplies the control fields assigned here and the Click and ItemClick
 * handlers wired to them. FrameworkInitialize drives the build: it points the page at a shared
 * string resource, calls the tree builder, which registers two content templates for the master
 * page, and attaches a static list of file dependencies. The 'head' template renders script from
 * resource slices, interleaved with the ClientIDs of the grid's hidden inputs, a hidden button and
 * the context menu. Client script and server code therefore exchange the clicked cell's position
 * and value through those inputs. The main template is a table that holds an update panel with a
 * MultiView; its first view holds the result grid, the save and cancel buttons and the context
 * menu, and each of the other four holds one user control.
 */
namespace ASP
{
    /// <summary>
    /// Every control field assigned below is declared in the base class Result_ResultEntry, as are
    /// btnSave_Click, btnCancel_Click, btnTemp_Click, btnForJQuery_Click and
    /// WebDataMenu_MenuItemClicked. Implementing IHttpHandler lets the runtime pass requests for
    /// ResultEntry.aspx straight to ProcessRequest at the end of the class.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class resultsentry_resultentry_aspx : global::Result_ResultEntry, global::System.Web.IHttpHandler {

        #region Fields and Constructors

        /// <summary>
        /// Static, so the one-time block in the constructor runs only while it is false. Later
        /// instances reuse the string resource and the dependency list that the first run stored in
        /// the two fields below.
        /// </summary>
        static bool __initialized;

        /// <summary>
        /// Holds the page's string resource, read once. FrameworkInitialize hands it to
        /// SetStringResourcePointer with offset 0, and the WriteUTF8ResourceString calls in
        /// __RenderContent1 then copy byte ranges out of it.
        /// </summary>
        static object __stringResource;

        /// <summary>
        /// Wrapped form of the 34 paths listed in the constructor. It is built once and attached to
        /// every instance by AddWrappedFileDependencies in FrameworkInitialize.
        /// </summary>
        static object __fileDependencies;

        /// <summary>
        /// Sets the app-relative path on every instance, because each request gets a new page
        /// object. The static resource and dependency fields are filled only on the first pass.
        /// ScriptTimeout is then set for each request, outside the guarded block.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public resultsentry_resultentry_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/ResultsEntry/ResultEntry.aspx";
            if ((global::ASP.resultsentry_resultentry_aspx.__initialized == false)) {
                global::ASP.resultsentry_resultentry_aspx.__stringResource = this.ReadStringResource();
                // The array size must equal the highest index plus one: 34 slots for indexes 0 to
                // 33. A new dependency needs both a larger size and a new index line, or the
                // assignment throws IndexOutOfRangeException.
                dependencies = new string[34];
                // The list pairs markup files (.aspx, .ascx, .master) with their .cs files: this
                // page, its master page, the header, footer and message-box controls, and each
                // result-entry user control. A change to any one of them is therefore tracked
                // against this page. The order of entries carries no meaning.
                dependencies[0] = "~/ResultsEntry/DetailResultEntry.ascx";
                dependencies[1] = "~/ResultsEntry/AnalysisComments.ascx.cs";
                dependencies[2] = "~/ResultsEntry/MultiComponent.ascx.cs";
                dependencies[3] = "~/ResultsEntry/SampleComments.ascx.cs";
                dependencies[4] = "~/ResultsEntry/UserControls/AuditTrailDialog.ascx.cs";
                dependencies[5] = "~/ResultsEntry/NarrativeText.ascx.cs";
                dependencies[6] = "~/UserControls/SessionMessageBox.ascx";
                dependencies[7] = "~/UserControls/HorizontalFooter.ascx.cs";
                dependencies[8] = "~/ResultsEntry/SampleInfo.ascx";
                dependencies[9] = "~/MasterPage/MasterPage.master.cs";
                dependencies[10] = "~/ResultsEntry/StandardResults.ascx";
                dependencies[11] = "~/UserControls/HorizontalFooter.ascx";
                dependencies[12] = "~/ResultsEntry/ResultCheckSum.ascx.cs";
                dependencies[13] = "~/UserControls/HorizontalHeader.ascx.cs";
                dependencies[14] = "~/ResultsEntry/SampleInfo.ascx.cs";
                dependencies[15] = "~/ResultsEntry/UserControls/SampleFields.ascx";
                dependencies[16] = "~/MasterPage/MasterPage.master";
                dependencies[17] = "~/ResultsEntry/ResultEntry.aspx.cs";
                dependencies[18] = "~/ResultsEntry/AnalysisComments.ascx";
                dependencies[19] = "~/ResultsEntry/UserControls/SampleDialogueForResult.ascx";
                dependencies[20] = "~/ResultsEntry/UserControls/SampleDialogueForResult.ascx.cs";
                dependencies[21] = "~/UserControls/VerticalHeader.ascx.cs";
                dependencies[22] = "~/ResultsEntry/DetailResultEntry.ascx.cs";
                dependencies[23] = "~/UserControls/HorizontalHeader.ascx";
                dependencies[24] = "~/UserControls/VerticalHeader.ascx";
                dependencies[25] = "~/ResultsEntry/ResultCheckSum.ascx";
                dependencies[26] = "~/ResultsEntry/UserControls/SampleFields.ascx.cs";
                dependencies[27] = "~/ResultsEntry/MultiComponent.ascx";
                dependencies[28] = "~/ResultsEntry/StandardResults.ascx.cs";
                dependencies[29] = "~/ResultsEntry/UserControls/AuditTrailDialog.ascx";
                dependencies[30] = "~/ResultsEntry/ResultEntry.aspx";
                dependencies[31] = "~/ResultsEntry/NarrativeText.ascx";
                dependencies[32] = "~/ResultsEntry/SampleComments.ascx";
                dependencies[33] = "~/UserControls/SessionMessageBox.ascx.cs";
                // __initialized is set only after both static fields hold values. If reading the
                // resource or wrapping the list throws, the flag stays false and the next instance
                // retries the whole block.
                global::ASP.resultsentry_resultentry_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.resultsentry_resultentry_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds and belongs to the current request. That is why it sits
            // outside the one-time block and runs for every instance.
            this.Server.ScriptTimeout = 30000000;
        }
        #endregion

        #region Contents

        /// <summary>
        /// Builder for the 'head' content template. It adds no child controls; instead it installs
        /// __RenderContent1 as the container's render delegate, so all output for that placeholder
        /// comes from that method at render time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(global::System.Web.UI.Control __ctrl) {
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }

        /// <summary>
        /// Produces the script text by alternating resource slices, literal script fragments and
        /// ClientID values. The ClientIDs are read here at render time, after the tree exists,
        /// because they depend on the naming containers around each control. If a control moves
        /// into another container, the emitted id follows it and the script still finds the
        /// element.
        /// </summary>
        private void __RenderContent1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n    ");
            // The resource slices are contiguous: 0+1624 ends at 1624, where the next slice
            // starts; then 1624+5722=7346, 7346+969=8315, 8315+667=8982 and 8982+8711=17693.
            // Editing the resource means recomputing every later offset and length, or slices
            // would begin or end in the middle of script text.
            this.WriteUTF8ResourceString(__w, 0, 1624, true);
            // The context menu's ClientID is written three times in this method: here, for
            // igmenu_getMenuById below, and before the last slice. All three read WebDataMenuFRA,
            // so every reference in the script addresses the same menu.
            __w.Write(((System.Web.UI.Control)(this.WebDataMenuFRA)).ClientID);
            // The literal fragment dismisses the menu, then uses igtbl_getColumnById(id) to get
            // the column object and its Key before looking the menu up again.
            __w.Write("').dismiss();\r\n\r\n        var col = igtbl_getColumnById(id);\r\n        var column = col.Key;\r\n\r\n        var ContextMenu = igmenu_getMenuById('");
            __w.Write(((System.Web.UI.Control)(this.WebDataMenuFRA)).ClientID);
            this.WriteUTF8ResourceString(__w, 1624, 5722, true);
            // The column index is written into the hidden input injected here. After a postback
            // the server can read that posted value through colIndexHiddenField.
            __w.Write(this.colIndexHiddenField.ClientID);
            __w.Write("').value = colIndex;\r\n            //document.getElementById('");
            __w.Write(this.rowIndexHiddenField.ClientID);
            this.WriteUTF8ResourceString(__w, 7346, 969, true);
            // The column index and row index go into the same two hidden inputs as live script
            // statements. The inputs are named by their ClientIDs, so they match the
            // HtmlInputHidden controls built in __BuildControlcolIndexHiddenField and
            // __BuildControlrowIndexHiddenField.
            __w.Write(this.colIndexHiddenField.ClientID);
            __w.Write("').value = colIndex;\r\n            document.getElementById('");
            __w.Write(this.rowIndexHiddenField.ClientID);
            __w.Write("').value = rowIndex;\r\n            var btnTemp = document.getElementById('");
            // The hidden btnTemp is fetched by ClientID and kept in a script variable. A postback
            // raised through that button runs btnTemp_Click on the server with the hidden inputs
            // already filled.
            __w.Write(this.btnTemp.ClientID);
            __w.Write("');\r\n            var cellValue = e.getCell().get_value();\r\n            document.getElementById('");
            // The cell value comes from e.getCell().get_value() and is stored in
            // cellValueHiddenField. The server then gets the value in the same post as its row and
            // column indexes.
            __w.Write(this.cellValueHiddenField.ClientID);
            this.WriteUTF8ResourceString(__w, 8315, 667, true);
            __w.Write(((System.Web.UI.Control)(this.WebDataMenuFRA)).ClientID);
            this.WriteUTF8ResourceString(__w, 8982, 8711, true);
            __w.Write("\r\n");
        }

        /// <summary>
        /// Builder for the ContentPlaceHolder3 template, adding children in render order. An
        /// opening table fragment comes first, then the outer UpdatePanel, then two literals that
        /// close the cell and row and then the table. Reordering these four calls would emit
        /// unbalanced HTML around the panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.LiteralControl __ctrl1;
            global::System.Web.UI.UpdatePanel __ctrl2;
            global::System.Web.UI.LiteralControl __ctrl3;
            global::System.Web.UI.LiteralControl __ctrl4;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl1 = this.__BuildControl__control2();
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl2 = this.__BuildControl__control3();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl3 = this.__BuildControl__control94();
            __parser.AddParsedSubObject(__ctrl3);
            __ctrl4 = this.__BuildControl__control95();
            __parser.AddParsedSubObject(__ctrl4);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the outer table, an empty first row with a td_height_5 cell, and the second row's
        /// centred cell. __BuildControl__control94 and __BuildControl__control95 close these tags
        /// after the UpdatePanel's output.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control2() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n    <table class=\"TableStyle td_width_100_Perc\">\r\n        <tr>\r\n            <td class=\"td_height_5\"></td>\r\n        </tr>\r\n        <tr class=\"left_align\">\r\n            <td align=\"center\">\r\n                ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// The whitespace literals in this class carry only the line breaks and indentation that
        /// sit between tags. Markup-bearing fragments, such as the tab strip pieces, are separate
        /// literals whose opening and closing tags are split across several builders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control5() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                    ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// Its inline style (display: none, visibility: hidden, zero size) means the user cannot
        /// click this button. A postback through it reaches btnForJQuery_Click. CausesValidation is
        /// false, so no validators run before that handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button __BuildControlbtnForJQuery() {
            global::System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnForJQuery = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(__ctrl)).ID = "btnForJQuery";
            __ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "visibility:hidden; width:0px; height:0px; display: none;");
            __ctrl.Click += new System.EventHandler(this.btnForJQuery_Click);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control6() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                        ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control7() {
            return new global::System.Web.UI.LiteralControl("\r\n                            ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control8() {
            // Opens the two-tab header. The A1 tab starts with class A1Sel and, on click, runs
            // TabsDivClick3('A1') and then ClearValue(). The B2 tab, opened in
            // __BuildControl__control9, starts as B2Reg and runs TabsDivClick3('B2') and then
            // SetValue(). Each tab's caption is the Label added between the fragments.
            return new global::System.Web.UI.LiteralControl("\r\n                                <table class=\"TableStyle\">\r\n                                    <tr>\r\n                                        <td align=\"left\" valign=\"top\" height=\"25\" class=\"TabsMainLinks1TD\">\r\n                                            <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                                                <tr>\r\n                                                    <td class=\"A1Td\">\r\n                                                        <div id=\"A1Div\" class=\"A1Sel\" onmouseover=\"TabsDivHov('A1');\" onmouseout=\"TabsDivOut('A1');\"\r\n                                                            onclick=\"TabsDivClick3('A1');ClearValue();\">\r\n                                                            ");
        }

        /// <summary>
        /// Caption of the A1 tab, with fixed text Selection. It is a server Label stored in a
        /// field, so the code-behind can change the text; ApplyStyleSheetSkin applies any theme
        /// skin for labels.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label __BuildControlLblSelection() {
            global::System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Label();
            this.LblSelection = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(__ctrl)).ID = "LblSelection";
            __ctrl.Text = "Selection";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control9() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                        </div>\r\n                                                    </td>\r\n                                                    <td class=\"B2Td\">\r\n                                                        <div id=\"B2Div\" class=\"B2Reg\" onmouseover=\"TabsDivHov('B2');\" onmouseout=\"TabsDivOut('B2');\"\r\n                                                            onclick=\"TabsDivClick3('B2');SetValue();\">\r\n                                                            ");
        }

        /// <summary>
        /// Caption of the B2 tab, with text Results. It is built the same way as LblSelection and
        /// placed by __BuildControlResultGrid between the two tab fragments.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label __BuildControlLblResults() {
            global::System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Label();
            this.LblResults = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(__ctrl)).ID = "LblResults";
            __ctrl.Text = "Results";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control10() {
            // Closes the tab strip and opens A1ContentDiv, which has no hidden style and so shows
            // on first load. It holds table1. B2ContentDiv is opened hidden in
            // __BuildControl__control20.
            return new global::System.Web.UI.LiteralControl("\r\n                                                        </div>\r\n                                                    </td>\r\n                                                </tr>\r\n                                            </table>\r\n                                        </td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td align=\"left\" valign=\"top\" class=\"TabsTdBottomClass\" bgcolor=\"#eceded\">\r\n                                            <div id=\"A1ContentDiv\">\r\n                                                ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control15() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                            ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control17() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// Creates the sample dialogue user control and stores it in SampleDialogueForResult1 so
        /// the code-behind can reach it. InitializeAsUserControl binds it to this page before it is
        /// added to UpdatePanel4's template, as with every user control placed in this class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx __BuildControlSampleDialogueForResult1() {
            global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx __ctrl;
            __ctrl = new global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx();
            this.SampleDialogueForResult1 = __ctrl;
            ((global::System.Web.UI.UserControl)(__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "SampleDialogueForResult1";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control18() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                                                                ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// Content template of UpdatePanel4: only the sample dialogue control, framed by two
        /// whitespace literals. The panel calls this builder when it instantiates its template, not
        /// when the panel itself is constructed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control16(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.LiteralControl __ctrl1;
            global::ASP.resultsentry_usercontrols_sampledialogueforresult_ascx __ctrl2;
            global::System.Web.UI.LiteralControl __ctrl3;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl1 = this.__BuildControl__control17();
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl2 = this.__BuildControlSampleDialogueForResult1();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl3 = this.__BuildControl__control18();
            __parser.AddParsedSubObject(__ctrl3);
        }

        /// <summary>
        /// UpdateMode is Conditional. During an asynchronous postback this panel re-renders only
        /// when a control inside it causes the postback, when server code calls its Update method,
        /// or when a panel that contains it updates. Otherwise the browser keeps its previous
        /// markup. UpdatePanel1 and UpdatePanel5 use the same mode.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.UpdatePanel __BuildControlUpdatePanel4() {
            global::System.Web.UI.UpdatePanel __ctrl;
            __ctrl = new global::System.Web.UI.UpdatePanel();
            this.UpdatePanel4 = __ctrl;
            __ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control16));
            __ctrl.ID = "UpdatePanel4";
            __ctrl.UpdateMode = System.Web.UI.UpdatePanelUpdateMode.Conditional;
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control19() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                        ");
        }

        /// <summary>
        /// Builds table1's only cell: left-aligned, holding UpdatePanel4 between two whitespace
        /// literals. Align is a typed property of HtmlTableCell, so it needs no attribute call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control14() {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl;
            global::System.Web.UI.LiteralControl __ctrl1;
            global::System.Web.UI.UpdatePanel __ctrl2;
            global::System.Web.UI.LiteralControl __ctrl3;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            __ctrl.Align = "left";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl1 = this.__BuildControl__control15();
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl2 = this.__BuildControlUpdatePanel4();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl3 = this.__BuildControl__control19();
            __parser.AddParsedSubObject(__ctrl3);
            return __ctrl;
        }

        /// <summary>
        /// Rows and cells are built from the inside out. table1 passes its Rows collection to
        /// __BuildControl__control11, which creates one row. That row passes its Cells collection
        /// here, and one cell is added.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control13(global::System.Web.UI.HtmlControls.HtmlTableCellCollection __ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl1;
            __ctrl1 = this.__BuildControl__control14();
            __ctrl.Add(__ctrl1);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow __BuildControl__control12() {
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            this.__BuildControl__control13(__ctrl.Cells);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control11(global::System.Web.UI.HtmlControls.HtmlTableRowCollection __ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl1;
            __ctrl1 = this.__BuildControl__control12();
            __ctrl.Add(__ctrl1);
        }

        /// <summary>
        /// A table at 100% width and height with no border, spacing or padding, aligned left.
        /// HtmlTable has no typed property for the class attribute, so DefaultFont is set through
        /// IAttributeAccessor. Its rows come from __BuildControl__control11.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTable __BuildControltable1() {
            global::System.Web.UI.HtmlControls.HtmlTable __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTable();
            this.table1 = __ctrl;
            __ctrl.ID = "table1";
            __ctrl.Width = "100%";
            __ctrl.Height = "100%";
            __ctrl.Border = 0;
            __ctrl.CellSpacing = 0;
            __ctrl.CellPadding = 0;
            __ctrl.Align = "left";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "DefaultFont");
            this.__BuildControl__control11(__ctrl.Rows);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control20() {
            // Closes A1ContentDiv and opens B2ContentDiv with display: none. The Results content
            // (UpdatePanel5, which holds the grid, and the three dialog controls) is therefore in
            // the page from the start but hidden until client script shows it.
            return new global::System.Web.UI.LiteralControl("\r\n                                            </div>\r\n                                            <div id=\"B2ContentDiv\" style=\"display: none;\">\r\n                                                ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control22() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                                                        ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control27() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        /// <summary>
        /// Server HiddenFields keep their Value across postbacks through the posted form. Client
        /// script and code-behind can therefore share values through them; none of them gets a
        /// value in this class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlHfRESULTENTER() {
            global::System.Web.UI.WebControls.HiddenField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.HfRESULTENTER = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ID = "HfRESULTENTER";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control28() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlHfRESULTCHANGE() {
            global::System.Web.UI.WebControls.HiddenField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.HfRESULTCHANGE = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ID = "HfRESULTCHANGE";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control29() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlHfMessage() {
            global::System.Web.UI.WebControls.HiddenField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.HfMessage = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ID = "HfMessage";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control30() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        /// <summary>
        /// Holders for a row and a column position. They are separate from rowIndexHiddenField and
        /// colIndexHiddenField, which the script writes to directly by ClientID.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlHRowPos() {
            global::System.Web.UI.WebControls.HiddenField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.HRowPos = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ID = "HRowPos";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control31() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlHColPos() {
            global::System.Web.UI.WebControls.HiddenField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.HColPos = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ID = "HColPos";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control32() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                ");
        }

        /// <summary>
        /// First row of table2: a single cell 1px high holding the five hidden fields. The fields
        /// render no visible content, so this row adds little height, and the literals between them
        /// are whitespace only.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control26() {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            __ctrl.Height = "1px";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control27());
            __parser.AddParsedSubObject(this.__BuildControlHfRESULTENTER());
            __parser.AddParsedSubObject(this.__BuildControl__control28());
            __parser.AddParsedSubObject(this.__BuildControlHfRESULTCHANGE());
            __parser.AddParsedSubObject(this.__BuildControl__control29());
            __parser.AddParsedSubObject(this.__BuildControlHfMessage());
            __parser.AddParsedSubObject(this.__BuildControl__control30());
            __parser.AddParsedSubObject(this.__BuildControlHRowPos());
            __parser.AddParsedSubObject(this.__BuildControl__control31());
            __parser.AddParsedSubObject(this.__BuildControlHColPos());
            __parser.AddParsedSubObject(this.__BuildControl__control32());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control25(global::System.Web.UI.HtmlControls.HtmlTableCellCollection __ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl1;
            __ctrl1 = this.__BuildControl__control26();
            __ctrl.Add(__ctrl1);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow __BuildControl__control24() {
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            this.__BuildControl__control25(__ctrl.Cells);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control36() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        /// <summary>
        /// Names the client function run on mouse-down in the grid. The grid resolves it by name in
        /// the browser, so renaming the function requires changing this string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control37(global::Infragistics.Web.UI.GridControls.GridClientEvents __ctrl) {
            __ctrl.MouseDown = "gridSampleRes_MouseDown";
        }

        /// <summary>
        /// SAMPNO column: zero width and Hidden, so each row carries its sample number without
        /// showing it. Key, header text and DataFieldName all use the same text, so a lookup by key
        /// and the data binding agree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control39() {
            global::Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            __ctrl = new global::Infragistics.Web.UI.GridControls.BoundDataField();
            __ctrl.DataFieldName = "SAMPNO";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "SAMPNO";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "SAMPNO";
            ((Infragistics.Web.UI.GridControls.GridField)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(0, System.Web.UI.WebControls.UnitType.Pixel);
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Hidden = true;
            return __ctrl;
        }

        /// <summary>
        /// UserInfo column, 90 pixels wide. The grid has AutoGenerateColumns set to false, so only
        /// the three columns added in __BuildControl__control38 appear, whatever other fields the
        /// bound data holds.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control40() {
            global::Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            __ctrl = new global::Infragistics.Web.UI.GridControls.BoundDataField();
            __ctrl.DataFieldName = "UserInfo";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "UserInfo";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "UserInfo";
            ((Infragistics.Web.UI.GridControls.GridField)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(90, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }

        /// <summary>
        /// AnlCode column, 90 pixels wide and built like UserInfo. It is the last of the three
        /// columns in display order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.BoundDataField __BuildControl__control41() {
            global::Infragistics.Web.UI.GridControls.BoundDataField __ctrl;
            __ctrl = new global::Infragistics.Web.UI.GridControls.BoundDataField();
            __ctrl.DataFieldName = "AnlCode";
            ((Infragistics.Web.UI.GridControls.FieldCaption)(__ctrl.Header)).Text = "AnlCode";
            ((Infragistics.Web.UI.GridControls.ControlDataField)(__ctrl)).Key = "AnlCode";
            ((Infragistics.Web.UI.GridControls.GridField)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(90, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }

        /// <summary>
        /// Adds the columns in display order. This fixes their positions in the grid's Columns
        /// collection: SAMPNO at 0, UserInfo at 1, AnlCode at 2. Reordering the Add calls shifts
        /// those positions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control38(global::Infragistics.Web.UI.GridControls.GridFieldCollection __ctrl) {
            global::Infragistics.Web.UI.GridControls.BoundDataField __ctrl1;
            global::Infragistics.Web.UI.GridControls.BoundDataField __ctrl2;
            global::Infragistics.Web.UI.GridControls.BoundDataField __ctrl3;
            __ctrl1 = this.__BuildControl__control39();
            __ctrl.Add(__ctrl1);
            __ctrl2 = this.__BuildControl__control40();
            __ctrl.Add(__ctrl2);
            __ctrl3 = this.__BuildControl__control41();
            __ctrl.Add(__ctrl3);
        }

        /// <summary>
        /// Activation with default settings, which lets the grid track an active cell for keyboard
        /// navigation and for the editing behavior added later.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.Activation __BuildControl__control43() {
            global::Infragistics.Web.UI.GridControls.Activation __ctrl;
            __ctrl = new global::Infragistics.Web.UI.GridControls.Activation();
            return __ctrl;
        }

        /// <summary>
        /// CellSelectionChanged is false, so selecting a cell stays in the browser and causes no
        /// postback. Cell details reach the server through the hidden inputs and the buttons
        /// instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control45(global::Infragistics.Web.UI.GridControls.SelectionAutoPostBackFlags __ctrl) {
            __ctrl.CellSelectionChanged = false;
        }

        /// <summary>
        /// Selection allows one row and one column at a time, and selected cells get the
        /// Grid_SelectedCellColor class. Its auto-postback flags are filled by
        /// __BuildControl__control45 before the behavior is returned.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.Selection __BuildControl__control44() {
            global::Infragistics.Web.UI.GridControls.Selection __ctrl;
            __ctrl = new global::Infragistics.Web.UI.GridControls.Selection();
            __ctrl.RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;
            __ctrl.ColumnSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;
            __ctrl.SelectedCellCssClass = "Grid_SelectedCellColor";
            this.__BuildControl__control45(__ctrl.AutoPostBackFlags);
            return __ctrl;
        }

        /// <summary>
        /// Column resizing with default settings, so users can drag column borders to change widths
        /// on the client.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.ColumnResizing __BuildControl__control46() {
            global::Infragistics.Web.UI.GridControls.ColumnResizing __ctrl;
            __ctrl = new global::Infragistics.Web.UI.GridControls.ColumnResizing();
            return __ctrl;
        }

        /// <summary>
        /// Client handlers for entering and leaving cell edit mode, given by function name like the
        /// mouse-down handler. They are set through the EditableClientEvents base type that
        /// CellEditingClientEvents extends.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control50(global::Infragistics.Web.UI.GridControls.CellEditingClientEvents __ctrl) {
            ((Infragistics.Web.UI.GridControls.EditableClientEvents)(__ctrl)).EnteringEditMode = "wDG1_EnteringEditMode";
            ((Infragistics.Web.UI.GridControls.EditableClientEvents)(__ctrl)).ExitedEditMode = "wDG1_ExitedEditMode";
        }

        /// <summary>
        /// EnableOnKeyPress puts a cell into edit mode as soon as the user types while it is
        /// active.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control51(global::Infragistics.Web.UI.GridControls.EditModeActions __ctrl) {
            __ctrl.EnableOnKeyPress = true;
        }

        /// <summary>
        /// Cell editing behavior. Its client events and edit-mode actions are filled by the two
        /// helpers above before it is returned to EditingCore.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.CellEditing __BuildControl__control49() {
            global::Infragistics.Web.UI.GridControls.CellEditing __ctrl;
            __ctrl = new global::Infragistics.Web.UI.GridControls.CellEditing();
            this.__BuildControl__control50(__ctrl.CellEditingClientEvents);
            this.__BuildControl__control51(((Infragistics.Web.UI.GridControls.EditableBehaviorBase)(__ctrl)).EditModeActions);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control48(global::Infragistics.Web.UI.GridControls.EditingBehaviorCollection __ctrl) {
            global::Infragistics.Web.UI.GridControls.CellEditing __ctrl1;
            __ctrl1 = this.__BuildControl__control49();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(__ctrl1);
        }

        /// <summary>
        /// BatchUpdating is true: cell edits collect on the client and reach the server together on
        /// the next postback, rather than one round trip per edit. CellEditing is the only behavior
        /// placed under this core.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.EditingCore __BuildControl__control47() {
            global::Infragistics.Web.UI.GridControls.EditingCore __ctrl;
            __ctrl = new global::Infragistics.Web.UI.GridControls.EditingCore();
            __ctrl.BatchUpdating = true;
            this.__BuildControl__control48(__ctrl.Behaviors);
            return __ctrl;
        }

        /// <summary>
        /// Column fixing with cell auto-adjusting and both left and right separators, so pinned
        /// columns stay visually divided from scrolling ones.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.ColumnFixing __BuildControl__control52() {
            return new global::Infragistics.Web.UI.GridControls.ColumnFixing() {
                AutoAdjustCells = true,
                ShowRightSeparator = true,
                ShowLeftSeparator = true};
        }

        /// <summary>
        /// Adds the grid behaviors in this order: Activation, Selection, ColumnResizing,
        /// EditingCore (with CellEditing inside) and ColumnFixing. Each type appears once. The Add
        /// calls cast to GridBehaviorCollection because Behaviors exposes its Add method through
        /// that base type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control42(global::Infragistics.Web.UI.GridControls.Behaviors __ctrl) {
            global::Infragistics.Web.UI.GridControls.Activation __ctrl1;
            global::Infragistics.Web.UI.GridControls.Selection __ctrl2;
            global::Infragistics.Web.UI.GridControls.ColumnResizing __ctrl3;
            global::Infragistics.Web.UI.GridControls.EditingCore __ctrl4;
            global::Infragistics.Web.UI.GridControls.ColumnFixing __ctrl5;
            __ctrl1 = this.__BuildControl__control43();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(__ctrl1);
            __ctrl2 = this.__BuildControl__control44();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(__ctrl2);
            __ctrl3 = this.__BuildControl__control46();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(__ctrl3);
            __ctrl4 = this.__BuildControl__control47();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(__ctrl4);
            __ctrl5 = this.__BuildControl__control52();
            ((Infragistics.Web.UI.GridControls.GridBehaviorCollection)(__ctrl)).Add(__ctrl5);
        }

        /// <summary>
        /// Builds the results grid: 100% wide, 600 pixels high, with no border and CSS classes for
        /// headers and alternating rows. EnableAjax is false, so grid actions that reach the server
        /// go through ordinary page postbacks. EnableDataViewState keeps the bound rows in view
        /// state, so they survive a postback without rebinding.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.GridControls.WebDataGrid __BuildControlgridSampleRes() {
            global::Infragistics.Web.UI.GridControls.WebDataGrid __ctrl;
            __ctrl = new global::Infragistics.Web.UI.GridControls.WebDataGrid();
            this.gridSampleRes = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(__ctrl)).ID = "gridSampleRes";
            __ctrl.AutoGenerateColumns = false;
            ((System.Web.UI.Control)(__ctrl)).EnableTheming = true;
            __ctrl.EnableAjax = false;
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            __ctrl.EnableDataViewState = true;
            ((Infragistics.Web.UI.Framework.Data.FlatDataBoundControl)(__ctrl)).StyleSetName = "Default";
            __ctrl.HeaderCaptionCssClass = "HeaderStyleDefault Border_Left";
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Width = System.Web.UI.WebControls.Unit.Percentage(100D);
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Height = System.Web.UI.WebControls.Unit.Pixel(600);
            __ctrl.AltItemCssClass = "RowAlternateStyleDefault";
            __ctrl.ItemCssClass = "RowStyleDefault";
            // The client events, columns and behaviors are configured last. Each helper fills the
            // collection object the grid already owns rather than assigning a new one.
            this.__BuildControl__control37(__ctrl.ClientEvents);
            this.__BuildControl__control38(__ctrl.Columns);
            this.__BuildControl__control42(__ctrl.Behaviors);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control53() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        /// <summary>
        /// HtmlInputHidden with Name equal to ID. The script injected in __RenderContent1 writes
        /// the clicked cell's column index into this input by ClientID, and its posted value is
        /// available on the server afterwards.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlcolIndexHiddenField() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.colIndexHiddenField = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ID = "colIndexHiddenField";
            __ctrl.Name = "colIndexHiddenField";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control54() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        /// <summary>
        /// Companion input for the row index. It is built exactly like colIndexHiddenField and
        /// filled by the same script statements.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlrowIndexHiddenField() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.rowIndexHiddenField = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ID = "rowIndexHiddenField";
            __ctrl.Name = "rowIndexHiddenField";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control55() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        /// <summary>
        /// Companion input for the clicked cell's value. The script fills it in the same handler as
        /// the two index inputs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlcellValueHiddenField() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.cellValueHiddenField = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ID = "cellValueHiddenField";
            __ctrl.Name = "cellValueHiddenField";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control56() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        /// <summary>
        /// Hidden button (visibility: collapse, zero size) with CausesValidation false. Its server
        /// Click runs btnTemp_Click. The script gets it by ClientID right after storing the cell
        /// position, so that handler sees the filled inputs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button __BuildControlbtnTemp() {
            global::System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnTemp = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(__ctrl)).ID = "btnTemp";
            __ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "visibility: collapse; width: 0px; height: 0px");
            __ctrl.Click += new System.EventHandler(this.btnTemp_Click);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control57() {
            return new global::System.Web.UI.LiteralControl("\r\n\r\n                                                                        \r\n                                                                        \r\n                                                                ");
        }

        /// <summary>
        /// Second row of table2: one top-aligned cell holding the grid, the three hidden inputs and
        /// btnTemp. These all sit in UpdatePanel5 and re-render with it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control35() {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "top_alignment left_align");
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control36());
            __parser.AddParsedSubObject(this.__BuildControlgridSampleRes());
            __parser.AddParsedSubObject(this.__BuildControl__control53());
            __parser.AddParsedSubObject(this.__BuildControlcolIndexHiddenField());
            __parser.AddParsedSubObject(this.__BuildControl__control54());
            __parser.AddParsedSubObject(this.__BuildControlrowIndexHiddenField());
            __parser.AddParsedSubObject(this.__BuildControl__control55());
            __parser.AddParsedSubObject(this.__BuildControlcellValueHiddenField());
            __parser.AddParsedSubObject(this.__BuildControl__control56());
            __parser.AddParsedSubObject(this.__BuildControlbtnTemp());
            __parser.AddParsedSubObject(this.__BuildControl__control57());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control34(global::System.Web.UI.HtmlControls.HtmlTableCellCollection __ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl1;
            __ctrl1 = this.__BuildControl__control35();
            __ctrl.Add(__ctrl1);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow __BuildControl__control33() {
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            this.__BuildControl__control34(__ctrl.Cells);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control61() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    <table>\r\n                                                                        <tr>\r\n                                                                            <td valign=\"middle\" align=\"center\">\r\n                                                                                ");
        }

        /// <summary>
        /// ImageButton, 89 by 32 pixels. OnClientClick runs SetValue() in the browser, the same
        /// function the Results tab calls, before the postback reaches btnSave_Click. Image button
        /// clicks use ImageClickEventHandler, whose arguments also carry the click coordinates.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton __BuildControlbtnSave() {
            global::System.Web.UI.WebControls.ImageButton __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.ImageButton();
            this.btnSave = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(__ctrl)).ID = "btnSave";
            __ctrl.OnClientClick = "SetValue();";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("alt", "Save");
            __ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(89);
            __ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(32);
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("border", "0");
            __ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "cursor: pointer;");
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnSave_Click);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control62() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                            </td>\r\n                                                                            <td width=\"10px\"></td>\r\n                                                                            <td valign=\"middle\" align=\"center\">\r\n                                                                                ");
        }

        /// <summary>
        /// Runs ClearValue() in the browser, as the Selection tab does, and then btnCancel_Click on
        /// the server. Unlike btnSave, it sets no width or height.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton __BuildControlbtnCancel() {
            global::System.Web.UI.WebControls.ImageButton __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.ImageButton();
            this.btnCancel = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(__ctrl)).ID = "btnCancel";
            __ctrl.OnClientClick = "ClearValue()";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("alt", "Cancel");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("border", "0");
            __ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "cursor: pointer;");
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnCancel_Click);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control63() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                            </td>\r\n                                                                        </tr>\r\n                                                                    </table>\r\n                                                                ");
        }

        /// <summary>
        /// Third row of table2: a centred cell wrapping a small table with Save, a 10px spacer cell
        /// and Cancel. The literals opened in control61 and closed in control63 frame the two
        /// buttons.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control60() {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            __ctrl.VAlign = "middle";
            __ctrl.Align = "center";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control61());
            __parser.AddParsedSubObject(this.__BuildControlbtnSave());
            __parser.AddParsedSubObject(this.__BuildControl__control62());
            __parser.AddParsedSubObject(this.__BuildControlbtnCancel());
            __parser.AddParsedSubObject(this.__BuildControl__control63());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control59(global::System.Web.UI.HtmlControls.HtmlTableCellCollection __ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl1;
            __ctrl1 = this.__BuildControl__control60();
            __ctrl.Add(__ctrl1);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow __BuildControl__control58() {
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            this.__BuildControl__control59(__ctrl.Cells);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control67() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                    ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control69() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                                                                            ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// First of three plain hidden fields that sit in UpdatePanel1 with the context menu.
        /// Because that panel is conditional, their values in the browser only refresh when the
        /// panel updates.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlHiddenField1() {
            global::System.Web.UI.WebControls.HiddenField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.HiddenField1 = __ctrl;
            __ctrl.TemplateControl = this;
            ((System.Web.UI.Control)(__ctrl)).ID = "HiddenField1";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control70() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                                                                            ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlHiddenField2() {
            global::System.Web.UI.WebControls.HiddenField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.HiddenField2 = __ctrl;
            __ctrl.TemplateControl = this;
            ((System.Web.UI.Control)(__ctrl)).ID = "HiddenField2";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control71() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                                                                            ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlHiddenField3() {
            global::System.Web.UI.WebControls.HiddenField __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.HiddenField3 = __ctrl;
            __ctrl.TemplateControl = this;
            ((System.Web.UI.Control)(__ctrl)).ID = "HiddenField3";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control72() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                                                                            ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// Context menu (IsContextMenu) with a 1px border in grey (204 in each channel), no
        /// scrolling, and closing after an item is clicked. ItemClick posts back to
        /// WebDataMenu_MenuItemClicked. The head script finds this menu through its ClientID,
        /// written three times by __RenderContent1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Infragistics.Web.UI.NavigationControls.WebDataMenu __BuildControlWebDataMenuFRA() {
            global::Infragistics.Web.UI.NavigationControls.WebDataMenu __ctrl;
            __ctrl = new global::Infragistics.Web.UI.NavigationControls.WebDataMenu();
            this.WebDataMenuFRA = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).TemplateControl = this;
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this);
            ((System.Web.UI.Control)(__ctrl)).ID = "WebDataMenuFRA";
            __ctrl.IsContextMenu = true;
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).BorderWidth = System.Web.UI.WebControls.Unit.Pixel(1);
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            __ctrl.EnableScrolling = false;
            __ctrl.CloseMenuOnClick = true;
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).CssClass = "left_align";
            __ctrl.ItemClick += new Infragistics.Web.UI.NavigationControls.DataMenuItemEventHandler(this.WebDataMenu_MenuItemClicked);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control73() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                                                                        ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// Content template of UpdatePanel1: HiddenField1 to HiddenField3, then the context menu,
        /// each preceded by a whitespace literal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control68(global::System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control69());
            __parser.AddParsedSubObject(this.__BuildControlHiddenField1());
            __parser.AddParsedSubObject(this.__BuildControl__control70());
            __parser.AddParsedSubObject(this.__BuildControlHiddenField2());
            __parser.AddParsedSubObject(this.__BuildControl__control71());
            __parser.AddParsedSubObject(this.__BuildControlHiddenField3());
            __parser.AddParsedSubObject(this.__BuildControl__control72());
            __parser.AddParsedSubObject(this.__BuildControlWebDataMenuFRA());
            __parser.AddParsedSubObject(this.__BuildControl__control73());
        }

        /// <summary>
        /// Conditional panel around the menu and its hidden fields, so a menu postback can refresh
        /// just this part when the panel is the trigger or is updated from code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.UpdatePanel __BuildControlUpdatePanel1() {
            global::System.Web.UI.UpdatePanel __ctrl;
            __ctrl = new global::System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = __ctrl;
            __ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control68));
            __ctrl.ID = "UpdatePanel1";
            __ctrl.UpdateMode = System.Web.UI.UpdatePanelUpdateMode.Conditional;
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control74() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                                ");
        }

        /// <summary>
        /// Fourth row of table2: a single cell holding UpdatePanel1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control66() {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control67());
            __parser.AddParsedSubObject(this.__BuildControlUpdatePanel1());
            __parser.AddParsedSubObject(this.__BuildControl__control74());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control65(global::System.Web.UI.HtmlControls.HtmlTableCellCollection __ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl1;
            __ctrl1 = this.__BuildControl__control66();
            __ctrl.Add(__ctrl1);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow __BuildControl__control64() {
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            this.__BuildControl__control65(__ctrl.Cells);
            return __ctrl;
        }

        /// <summary>
        /// Adds table2's four rows in order: hidden fields, grid with inputs, buttons, and menu
        /// panel. This order is the top-to-bottom layout.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control23(global::System.Web.UI.HtmlControls.HtmlTableRowCollection __ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl1;
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl2;
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl3;
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl4;
            __ctrl1 = this.__BuildControl__control24();
            __ctrl.Add(__ctrl1);
            __ctrl2 = this.__BuildControl__control33();
            __ctrl.Add(__ctrl2);
            __ctrl3 = this.__BuildControl__control58();
            __ctrl.Add(__ctrl3);
            __ctrl4 = this.__BuildControl__control64();
            __ctrl.Add(__ctrl4);
        }

        /// <summary>
        /// Layout table of the Results panel, class TableStyle, with vertical-align set through the
        /// style attribute. It is the only content of UpdatePanel5.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTable __BuildControltable2() {
            global::System.Web.UI.HtmlControls.HtmlTable __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTable();
            this.table2 = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ID = "table2";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "TableStyle");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "vertical-align: top");
            this.__BuildControl__control23(__ctrl.Rows);
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control75() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                                                    ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// UpdatePanel5's template holds only table2. A refresh of UpdatePanel5 therefore
        /// re-renders the grid, the buttons and the nested UpdatePanel1 together, because a nested
        /// panel updates with its parent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control21(global::System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control22());
            __parser.AddParsedSubObject(this.__BuildControltable2());
            __parser.AddParsedSubObject(this.__BuildControl__control75());
        }

        /// <summary>
        /// Conditional panel around the whole Results table. Postbacks from the grid, btnTemp,
        /// btnSave or btnCancel inside it can refresh this block without redrawing the tab strip or
        /// the Selection panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.UpdatePanel __BuildControlUpdatePanel5() {
            global::System.Web.UI.UpdatePanel __ctrl;
            __ctrl = new global::System.Web.UI.UpdatePanel();
            this.UpdatePanel5 = __ctrl;
            __ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control21));
            __ctrl.ID = "UpdatePanel5";
            __ctrl.UpdateMode = System.Web.UI.UpdatePanelUpdateMode.Conditional;
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control76() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                ");
        }

        /// <summary>
        /// The audit trail, checksum and standard-results controls come after UpdatePanel5 inside
        /// B2ContentDiv, but outside that panel. A partial update of UpdatePanel5 does not redraw
        /// them; they re-render with the outer panel built in __BuildControl__control3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.resultsentry_usercontrols_audittraildialog_ascx __BuildControlAuditTrailDialogWindow() {
            global::ASP.resultsentry_usercontrols_audittraildialog_ascx __ctrl;
            __ctrl = new global::ASP.resultsentry_usercontrols_audittraildialog_ascx();
            this.AuditTrailDialogWindow = __ctrl;
            ((global::System.Web.UI.UserControl)(__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "AuditTrailDialogWindow";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control77() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                ");
        }

        /// <summary>
        /// Checksum control, built like the audit trail dialog and placed right after it in the
        /// Results panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.resultsentry_resultchecksum_ascx __BuildControlResultCheckSumWindow() {
            global::ASP.resultsentry_resultchecksum_ascx __ctrl;
            __ctrl = new global::ASP.resultsentry_resultchecksum_ascx();
            this.ResultCheckSumWindow = __ctrl;
            ((global::System.Web.UI.UserControl)(__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "ResultCheckSumWindow";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control78() {
            return new global::System.Web.UI.LiteralControl("\r\n                                                ");
        }

        /// <summary>
        /// Standard results control, the last of the three controls placed after UpdatePanel5.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.resultsentry_standardresults_ascx __BuildControlStandardResultsWindow() {
            global::ASP.resultsentry_standardresults_ascx __ctrl;
            __ctrl = new global::ASP.resultsentry_standardresults_ascx();
            this.StandardResultsWindow = __ctrl;
            ((global::System.Web.UI.UserControl)(__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "StandardResultsWindow";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control79() {
            // Closes B2ContentDiv and then the cell, row and table opened by the tab-strip
            // fragment in __BuildControl__control8.
            return new global::System.Web.UI.LiteralControl("\r\n                                            </div>\r\n                                        </td>\r\n                                    </tr>\r\n                                </table>\r\n                            ");
        }

        /// <summary>
        /// First view of the MultiView, shown at start. It holds the tab strip, the Selection panel
        /// with table1, and the Results panel with UpdatePanel5 and three dialog controls, added in
        /// render order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControlResultGrid() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();
            this.ResultGrid = __ctrl;
            __ctrl.ID = "ResultGrid";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control8());
            __parser.AddParsedSubObject(this.__BuildControlLblSelection());
            __parser.AddParsedSubObject(this.__BuildControl__control9());
            __parser.AddParsedSubObject(this.__BuildControlLblResults());
            __parser.AddParsedSubObject(this.__BuildControl__control10());
            __parser.AddParsedSubObject(this.__BuildControltable1());
            __parser.AddParsedSubObject(this.__BuildControl__control20());
            __parser.AddParsedSubObject(this.__BuildControlUpdatePanel5());
            __parser.AddParsedSubObject(this.__BuildControl__control76());
            __parser.AddParsedSubObject(this.__BuildControlAuditTrailDialogWindow());
            __parser.AddParsedSubObject(this.__BuildControl__control77());
            __parser.AddParsedSubObject(this.__BuildControlResultCheckSumWindow());
            __parser.AddParsedSubObject(this.__BuildControl__control78());
            __parser.AddParsedSubObject(this.__BuildControlStandardResultsWindow());
            __parser.AddParsedSubObject(this.__BuildControl__control79());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control80() {
            return new global::System.Web.UI.LiteralControl("\r\n                            ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control81() {
            return new global::System.Web.UI.LiteralControl("\r\n                                ");
        }

        /// <summary>
        /// Detail result entry control, the only content of DetailResultView.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.resultsentry_detailresultentry_ascx __BuildControlDetailResultEntryWindow() {
            global::ASP.resultsentry_detailresultentry_ascx __ctrl;
            __ctrl = new global::ASP.resultsentry_detailresultentry_ascx();
            this.DetailResultEntryWindow = __ctrl;
            ((global::System.Web.UI.UserControl)(__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "DetailResultEntryWindow";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control82() {
            return new global::System.Web.UI.LiteralControl("\r\n                            ");
        }

        /// <summary>
        /// Second view (index 1): only the detail entry control between whitespace literals.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControlDetailResultView() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();
            this.DetailResultView = __ctrl;
            __ctrl.ID = "DetailResultView";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control81());
            __parser.AddParsedSubObject(this.__BuildControlDetailResultEntryWindow());
            __parser.AddParsedSubObject(this.__BuildControl__control82());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control83() {
            return new global::System.Web.UI.LiteralControl("\r\n                            ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control84() {
            return new global::System.Web.UI.LiteralControl("\r\n                                ");
        }

        /// <summary>
        /// Narrative text control, the only content of NarrativeTextView.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.resultsentry_narrativetext_ascx __BuildControlNarrativeTextWindow() {
            global::ASP.resultsentry_narrativetext_ascx __ctrl;
            __ctrl = new global::ASP.resultsentry_narrativetext_ascx();
            this.NarrativeTextWindow = __ctrl;
            ((global::System.Web.UI.UserControl)(__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "NarrativeTextWindow";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control85() {
            return new global::System.Web.UI.LiteralControl("\r\n                            ");
        }

        /// <summary>
        /// Third view (index 2): only the narrative text control.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControlNarrativeTextView() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();
            this.NarrativeTextView = __ctrl;
            __ctrl.ID = "NarrativeTextView";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control84());
            __parser.AddParsedSubObject(this.__BuildControlNarrativeTextWindow());
            __parser.AddParsedSubObject(this.__BuildControl__control85());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control86() {
            return new global::System.Web.UI.LiteralControl("\r\n                            ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control87() {
            return new global::System.Web.UI.LiteralControl("\r\n                                ");
        }

        /// <summary>
        /// Multi-component control, the only content of MultiComponentView.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.resultsentry_multicomponent_ascx __BuildControlMultiComponentWindow() {
            global::ASP.resultsentry_multicomponent_ascx __ctrl;
            __ctrl = new global::ASP.resultsentry_multicomponent_ascx();
            this.MultiComponentWindow = __ctrl;
            ((global::System.Web.UI.UserControl)(__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "MultiComponentWindow";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control88() {
            return new global::System.Web.UI.LiteralControl("\r\n                            ");
        }

        /// <summary>
        /// Fourth view (index 3): only the multi-component control.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControlMultiComponentView() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();
            this.MultiComponentView = __ctrl;
            __ctrl.ID = "MultiComponentView";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control87());
            __parser.AddParsedSubObject(this.__BuildControlMultiComponentWindow());
            __parser.AddParsedSubObject(this.__BuildControl__control88());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control89() {
            return new global::System.Web.UI.LiteralControl("\r\n                            ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control90() {
            return new global::System.Web.UI.LiteralControl("\r\n                                ");
        }

        /// <summary>
        /// Sample info control, the only content of SampleInfoView.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.resultsentry_sampleinfo_ascx __BuildControlSampleInfoWindow() {
            global::ASP.resultsentry_sampleinfo_ascx __ctrl;
            __ctrl = new global::ASP.resultsentry_sampleinfo_ascx();
            this.SampleInfoWindow = __ctrl;
            ((global::System.Web.UI.UserControl)(__ctrl)).InitializeAsUserControl(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "SampleInfoWindow";
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control91() {
            return new global::System.Web.UI.LiteralControl("\r\n                            ");
        }

        /// <summary>
        /// Fifth view (index 4): only the sample info control.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.View __BuildControlSampleInfoView() {
            global::System.Web.UI.WebControls.View __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.View();
            this.SampleInfoView = __ctrl;
            __ctrl.ID = "SampleInfoView";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control90());
            __parser.AddParsedSubObject(this.__BuildControlSampleInfoWindow());
            __parser.AddParsedSubObject(this.__BuildControl__control91());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control92() {
            return new global::System.Web.UI.LiteralControl("\r\n                        ");
        }

        /// <summary>
        /// The order of the views sets their indexes: ResultGrid 0, DetailResultView 1,
        /// NarrativeTextView 2, MultiComponentView 3, SampleInfoView 4. Code that switches views by
        /// ActiveViewIndex depends on this order, so inserting a view shifts every later index. A
        /// MultiView accepts only View children, and the whitespace literals passed between them
        /// are discarded rather than added.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.MultiView __BuildControlMultyView() {
            global::System.Web.UI.WebControls.MultiView __ctrl;
            __ctrl = new global::System.Web.UI.WebControls.MultiView();
            this.MultyView = __ctrl;
            __ctrl.TemplateControl = this;
            // ActiveViewIndex is set to 0 on every build, so a new request starts on ResultGrid.
            // After a postback the MultiView restores whichever view was active. Only the active
            // view renders.
            __ctrl.ActiveViewIndex = 0;
            __ctrl.ID = "MultyView";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildControl__control7());
            __parser.AddParsedSubObject(this.__BuildControlResultGrid());
            __parser.AddParsedSubObject(this.__BuildControl__control80());
            __parser.AddParsedSubObject(this.__BuildControlDetailResultView());
            __parser.AddParsedSubObject(this.__BuildControl__control83());
            __parser.AddParsedSubObject(this.__BuildControlNarrativeTextView());
            __parser.AddParsedSubObject(this.__BuildControl__control86());
            __parser.AddParsedSubObject(this.__BuildControlMultiComponentView());
            __parser.AddParsedSubObject(this.__BuildControl__control89());
            __parser.AddParsedSubObject(this.__BuildControlSampleInfoView());
            __parser.AddParsedSubObject(this.__BuildControl__control92());
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control93() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n                    ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// Template of the outer UpdatePanel: btnForJQuery, then the MultiView. The button sits
        /// outside every View, so it exists and renders whichever view is active.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control4(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.LiteralControl __ctrl1;
            global::System.Web.UI.WebControls.Button __ctrl2;
            global::System.Web.UI.LiteralControl __ctrl3;
            global::System.Web.UI.WebControls.MultiView __ctrl4;
            global::System.Web.UI.LiteralControl __ctrl5;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl1 = this.__BuildControl__control5();
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl2 = this.__BuildControlbtnForJQuery();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl3 = this.__BuildControl__control6();
            __parser.AddParsedSubObject(__ctrl3);
            __ctrl4 = this.__BuildControlMultyView();
            __parser.AddParsedSubObject(__ctrl4);
            __ctrl5 = this.__BuildControl__control93();
            __parser.AddParsedSubObject(__ctrl5);
        }

        /// <summary>
        /// Outer UpdatePanel with no ID and no UpdateMode. It gets an automatic ID and the default
        /// mode Always, so it re-renders on every asynchronous postback. It is not stored in a
        /// field, so the code-behind cannot reach it by name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.UpdatePanel __BuildControl__control3() {
            global::System.Web.UI.UpdatePanel __ctrl;
            __ctrl = new global::System.Web.UI.UpdatePanel();
            __ctrl.TemplateControl = this;
            __ctrl.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control4));
            return __ctrl;
        }

        /// <summary>
        /// Closes the cell and row opened by __BuildControl__control2, after the outer panel's
        /// output.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control94() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        ");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// Closes the outer table, ending the ContentPlaceHolder3 content.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control95() {
            global::System.Web.UI.LiteralControl __ctrl;
            __ctrl = new global::System.Web.UI.LiteralControl("\r\n    </table>\r\n");
            __ctrl.TemplateControl = this;
            return __ctrl;
        }

        /// <summary>
        /// Sets the page settings, registers the two content templates, and adds two whitespace
        /// literals. The names 'head' and 'ContentPlaceHolder3' must match ContentPlaceHolder IDs
        /// in MasterPage.master, which instantiates each template into the placeholder with that
        /// name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.resultsentry_resultentry_aspx @__ctrl) {
            // The master page path is assigned before the templates are registered.
            @__ctrl.MasterPageFile = "~/MasterPage/MasterPage.master";
            @__ctrl.EnableEventValidation = false;
            // Sets the page title Result Entry.
            @__ctrl.Title = "Result Entry";
            @__ctrl.EnableViewStateMac = true;
            @__ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            // InitializeCulture is called here, while the tree is being set up and before either
            // content template is instantiated.
            this.InitializeCulture();
            // Registers the template whose builder installs __RenderContent1, so the script is
            // rendered where the master page places its 'head' placeholder.
            this.AddContentTemplate("head", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("ContentPlaceHolder3", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }

        /// <summary>
        /// Order matters here. The base setup runs first. The string resource pointer is set before
        /// the tree is built, so the WriteUTF8ResourceString calls in __RenderContent1 can read
        /// from it at render time. The dependencies stored by the constructor are attached last.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.resultsentry_resultentry_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            base.AddWrappedFileDependencies(global::ASP.resultsentry_resultentry_aspx.__fileDependencies);
        }

        /// <summary>
        /// Returns a fixed value, so every instance of this page type reports the same hash code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 281028275;
        }

        /// <summary>
        /// IHttpHandler entry point; it runs the base page life cycle unchanged for each request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        #endregion
    }
}
