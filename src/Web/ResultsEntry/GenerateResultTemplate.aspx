<%@ Page Language="C#" MasterPageFile="~/MasterPage/MasterPage.master" AutoEventWireup="true"
    CodeFile="GenerateResultTemplate.aspx.cs" Inherits="Result_GenerateResultTemplate"
    Title="Generate Result Template" EnableViewStateMac="true" EnableEventValidation="false"
    ViewStateEncryptionMode="Never" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="ig" %>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function SetSize() {
            setTabCookie("PageName", "GenerateResultTemplate", "", "/");
            setSizeMain();
        }
        // The tabs (samples, analyses, results): the one clicked is shown, and kept in the "SelTab"
        // cookie that ShowTab reads after a move up or down.
        function TabsDivClick(name) {
            var tabs = ['SampleDetails', 'Test', 'Comment'];
            for (var i = 0; i < tabs.length; i++) {
                document.getElementById(tabs[i] + 'Div').className = tabs[i] + (tabs[i] == name ? 'Sel' : 'Reg');
                document.getElementById(tabs[i] + 'ContentDiv').style.display = tabs[i] == name ? '' : 'none';
            }
            setTabCookie("SelTab", name + "ContentDiv", "", "/");
        }
        function TabsDivHov(name) {
            var tab = document.getElementById(name + 'Div');
            if (tab.className != name + 'Sel')
                tab.className = name + 'Hov';
        }
        function TabsDivOut(name) {
            var tab = document.getElementById(name + 'Div');
            if (tab.className != name + 'Sel')
                tab.className = name + 'Reg';
        }
        // Select All of a grid: ticked, every row is ticked; cleared by a click, "none" has
        // ChkHead_CheckedChanged clear every row.
        function ChkHeadClick(checkBox, hiddenId) {
            var box = checkBox.type == 'checkbox' ? checkBox : checkBox.getElementsByTagName('input')[0];
            document.getElementById(hiddenId).value = box.checked ? 'true' : 'none';
        }
        // A row's box cleared clears Select All, keeping the other rows' ticks ("false").
        function GridView_Editing_CellValueChanged(grid, eventArgs) {
            var all = document.getElementById(grid.get_id().replace('GridView', 'ChkSelectAll'));
            if (eventArgs.get_cell().get_column().get_key() == 'Select' && !eventArgs.get_newValue() && all.checked) {
                all.checked = false;
                document.getElementById(grid.get_id().replace(/([^_]+)GridView$/, 'hdn$1ChkSelectAll')).value = 'false';
            }
        }
        function SetDeleteImageOn(image) { image.src = image.src.replace('_Reg.', '_Hov.'); }
        function SetDeleteImageOff(image) { image.src = image.src.replace('_Hov.', '_Reg.'); }
        function SetUPImageOn(image) { image.src = "../images/Btn_Moveup_hove.gif"; }
        function SetUPImageOff(image) { image.src = "../images/Btn_Moveup.gif"; }
        function SetDOWNImageOn(image) { image.src = "../images/Btn_Movedow_hove.gif"; }
        function SetDOWNImageOff(image) { image.src = "../images/Btn_Movedown.gif"; }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder3" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Panel ID="ResultTemplatePanel" runat="server">
                <table class="TableStyle">
                    <tr>
                        <td class="td_height_5">
                        </td>
                    </tr>
                    <tr>
                        <td class="left_align">
                            <table class="TableStyle">
                                <tr>
                                    <td class="td_width_2">
                                    </td>
                                    <td class="left_align middle_align">
                                        <table>
                                            <tr>
                                                <td>
                                                    <asp:Label ID="TemplateNameLabel" runat="server" CssClass="DefaultFont" Text="Template Name"></asp:Label>
                                                </td>
                                                <td>
                                                    <asp:TextBox ID="TemplateNameTextbox" runat="server" CssClass="TextBoxes03" Width="250px"></asp:TextBox>
                                                    <asp:DropDownList ID="TemplateNameDropDownList" runat="server" CssClass="select_list_3"
                                                        Visible="false" AutoPostBack="true" Width="250px" OnSelectedIndexChanged="TemplateNameDropDownList_SelectedIndexChanged">
                                                    </asp:DropDownList>
                                                    <cc1:FilteredTextBoxExtender ID="FileTextboxFilterExtender" runat="server" TargetControlID="TemplateNameTextbox"
                                                        FilterMode="ValidChars" FilterType="Custom, Numbers, UppercaseLetters, LowercaseLetters"
                                                        ValidChars="_">
                                                    </cc1:FilteredTextBoxExtender>
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                    <td class="left_align middle_align">
                                    </td>
                                    <td align="right">
                                        <table>
                                            <tr>
                                                <td>
                                                    <asp:ImageButton ID="AddButton" runat="server" alt="Add" CssClass="ImageButton_ResultTemplate"
                                                        OnClick="AddButton_Click" />
                                                </td>
                                                <td>
                                                </td>
                                                <td>
                                                </td>
                                                <td>
                                                    <asp:ImageButton ID="ModifyButton" runat="server" alt="Modify" CssClass="ImageButton_ResultTemplate"
                                                        OnClick="ModifyButton_Click" />
                                                </td>
                                                <td>
                                                    <asp:ImageButton ID="UpdateButton" runat="server" Visible="false" alt="Update"
                                                        CssClass="ImageButton_ResultTemplate" OnClick="UpdateButton_Click" />
                                                </td>
                                                <td>
                                                    <asp:ImageButton ID="DeleteButton" runat="server" Visible="false" alt="Delete"
                                                        CssClass="ImageButton_ResultTemplate" OnClick="DeleteButton_Click" />
                                                </td>
                                                <td>
                                                    <asp:ImageButton ID="CancelButton" runat="server" alt="Cancel" CssClass="ImageButton_ResultTemplate"
                                                        OnClick="CancelButton_Click" />
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                    <td class="td_width_2">
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    <tr>
                        <td class="td_height_5">
                        </td>
                    </tr>
                    <tr class="left_align">
                        <td class="td_height_100_pers td_width_100_Perc" align="center">
                            <table class="TableStyle td_width_96_Perc td_height_100_pers">
                                <tr>
                                    <td class="left_align">
                                        <table border="0" cellspacing="0" cellpadding="0">
                                            <tr>
                                                <td class="SampleDetailsTd">
                                                    <div id="SampleDetailsDiv" class="SampleDetailsSel" onmouseover="TabsDivHov('SampleDetails');"
                                                        onmouseout="TabsDivOut('SampleDetails');" onclick="SetSize();TabsDivClick('SampleDetails');">
                                                        <asp:Label ID="LblSample" runat="server" Text="Samples"></asp:Label></div>
                                                </td>
                                                <td class="TestTd">
                                                    <div id="TestDiv" class="TestReg" onmouseover="TabsDivHov('Test');" onmouseout="TabsDivOut('Test');"
                                                        onclick="SetSize();TabsDivClick('Test');">
                                                        <asp:Label ID="LblAnalysis" runat="server" Text="Analysis"></asp:Label></div>
                                                </td>
                                                <td class="CommentTd">
                                                    <div id="CommentDiv" class="CommentReg" onmouseover="TabsDivHov('Comment');" onmouseout="TabsDivOut('Comment');"
                                                        onclick="SetSize();TabsDivClick('Comment');">
                                                        <asp:Label ID="LblResult" runat="server" Text="Results"></asp:Label></div>
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                </tr>
                                <tr>
                                    <td align="left" valign="top" class="TabsTdBottomClass TabsBackground_ResultTemplate">
                                        <div id="SampleDetailsContentDiv">
                                            <asp:UpdatePanel ID="UpdatePanel01" runat="server">
                                                <ContentTemplate>
                                                    <table class="TableStyle DefaultFont ">
                                                        <tr>
                                                            <td class="td_height_5" colspan="4">
                                                            </td>
                                                        </tr>
                                                        <tr>
                                                            <td class="td_width_25">
                                                            </td>
                                                            <td width="50%" align="left" valign="top" id="TDGRID">
                                                                <table>
                                                                    <tr>
                                                                        <td colspan="2">
                                                                        </td>
                                                                    </tr>
                                                                    <tr>
                                                                        <td>
                                                                            <ig:WebDataGrid ID="SampleGridView" runat="server" AltItemCssClass="RowAlternateStyleDefault"
                                                                                HeaderCaptionCssClass="HeaderStyleDefault Border_Left" ItemCssClass="RowStyleDefault"
                                                                                Height="100%" DataKeyFields="Name" AutoGenerateColumns="False" StyleSetName="Default"
                                                                                OnHeaderCheckBoxClicked="SampleGridView_HeaderCheckBoxClicked" OnPageIndexChanged="SampleGridView_PageIndexChanged">
                                                                                <Columns>
                                                                                    <ig:UnboundCheckBoxField HeaderChecked="False" Key="Select" Width="25px" ToolTipChecked=""
                                                                                        ToolTipPartial="" ToolTipUnchecked="" HeaderCheckBoxMode="Off">
                                                                                        <CheckBox CheckedImageUrl="~/Images/Checked.png" UncheckedImageUrl="~/Images/Unchecked.png" />
                                                                                        <Header Tooltip="Select All" />
                                                                                    </ig:UnboundCheckBoxField>
                                                                                    <ig:BoundDataField DataFieldName="Name" Key="Name" Width="100%">
                                                                                        <Header Text="Name" />
                                                                                    </ig:BoundDataField>
                                                                                </Columns>
                                                                                <Behaviors>
                                                                                    <ig:Paging PagerMode="NumericFirstLast" PageSize="20" QuickPages="4" />
                                                                                    <ig:Filtering>
                                                                                        <ColumnSettings>
                                                                                            <ig:ColumnFilteringSetting ColumnKey="Select" Enabled="false" />
                                                                                        </ColumnSettings>
                                                                                    </ig:Filtering>
                                                                                    <ig:Sorting SortingMode="Multi">
                                                                                        <ColumnSettings>
                                                                                            <ig:SortingColumnSetting ColumnKey="Select" Sortable="false" />
                                                                                        </ColumnSettings>
                                                                                    </ig:Sorting>
                                                                                    <ig:EditingCore>
                                                                                        <EditingClientEvents CellValueChanged="GridView_Editing_CellValueChanged" />
                                                                                        <Behaviors>
                                                                                            <ig:CellEditing>
                                                                                                <ColumnSettings>
                                                                                                    <ig:EditingColumnSetting ColumnKey="Select" ReadOnly="false" />
                                                                                                    <ig:EditingColumnSetting ColumnKey="Name" ReadOnly="true" />
                                                                                                </ColumnSettings>
                                                                                            </ig:CellEditing>
                                                                                        </Behaviors>
                                                                                    </ig:EditingCore>
                                                                                    <ig:Activation>
                                                                                    </ig:Activation>
                                                                                    <ig:Selection RowSelectType="Single" CellClickAction="Row" />
                                                                                </Behaviors>
                                                                            </ig:WebDataGrid>
                                                                        </td>
                                                                        <td width="5%">
                                                                            <table>
                                                                                <tr>
                                                                                    <td valign="middle">
                                                                                        <asp:ImageButton ID="SampleUp" runat="server" onmouseout="SetUPImageOff(this)" onmouseover="SetUPImageOn(this)"
                                                                                            src="../images/Btn_Moveup.gif" alt="Move Up" Width="40px" Height="40px" border="0"
                                                                                            Visible="true" OnClick="SampleUp_Click" />
                                                                                    </td>
                                                                                </tr>
                                                                                <tr>
                                                                                    <td height="10px">
                                                                                    </td>
                                                                                </tr>
                                                                                <tr>
                                                                                    <td>
                                                                                        <asp:ImageButton ID="SampleDown" runat="server" onmouseout="SetDOWNImageOff(this)"
                                                                                            onmouseover="SetDOWNImageOn(this)" src="../images/Btn_Movedown.gif" alt="Move Down"
                                                                                            Width="40px" Height="40px" border="0" Visible="true" OnClick="SampleDown_Click" />
                                                                                    </td>
                                                                                </tr>
                                                                            </table>
                                                                        </td>
                                                                    </tr>
                                                                    <tr>
                                                                        <td colspan="2" align="left">
                                                                            <asp:CheckBox ID="SampleChkSelectAll" runat="server" Text="Select All" CssClass="LabelCss"
                                                                                AutoPostBack="true" OnClick="ChkHeadClick(this,'ctl00_ContentPlaceHolder3_hdnSampleChkSelectAll')"
                                                                                OnCheckedChanged="ChkHead_CheckedChanged" />
                                                                            <asp:HiddenField ID="hdnSampleChkSelectAll" runat="server" />
                                                                        </td>
                                                                    </tr>
                                                                </table>
                                                            </td>
                                                            <td class="td_width_25">
                                                            </td>
                                                        </tr>
                                                    </table>
                                                </ContentTemplate>
                                            </asp:UpdatePanel>
                                        </div>
                                        <div id="TestContentDiv" style="display: none;">
                                            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                                                <ContentTemplate>
                                                    <table class="TableStyle DefaultFont ">
                                                        <tr>
                                                            <td class="td_height_5" colspan="4">
                                                            </td>
                                                        </tr>
                                                        <tr>
                                                            <td class="td_width_25">
                                                            </td>
                                                            <td width="50%" align="left" valign="top" id="TDACodeGrid">
                                                                <table>
                                                                    <tr>
                                                                        <td colspan="2" align="left">
                                                                            <asp:CheckBox ID="ChkInclude" runat="server" Text="Include unselected analysis" />
                                                                        </td>
                                                                    </tr>
                                                                    <tr>
                                                                        <td>
                                                                            <ig:WebDataGrid ID="ACodeGridView" runat="server" AltItemCssClass="RowAlternateStyleDefault"
                                                                                HeaderCaptionCssClass="HeaderStyleDefault Border_Left" Height="100%" ItemCssClass="RowStyleDefault"
                                                                                DataKeyFields="Name" EnableAjax="True" EnableDataViewState="True" AutoGenerateColumns="False"
                                                                                OnHeaderCheckBoxClicked="SampleGridView_HeaderCheckBoxClicked" OnPageIndexChanged="SampleGridView_PageIndexChanged">
                                                                                <Columns>
                                                                                    <ig:UnboundCheckBoxField HeaderChecked="False" Key="Select" Width="25px" HeaderCheckBoxMode="Off">
                                                                                        <CheckBox CheckedImageUrl="~/Images/Checked.png" UncheckedImageUrl="~/Images/Unchecked.png" />
                                                                                        <Header CssClass="left_align" Tooltip="Select All" />
                                                                                    </ig:UnboundCheckBoxField>
                                                                                    <ig:BoundDataField DataFieldName="Name" Key="Name" Width="100%">
                                                                                        <Header Text="Name" />
                                                                                    </ig:BoundDataField>
                                                                                </Columns>
                                                                                <Behaviors>
                                                                                    <ig:Paging PagerCssClass="Pager_ResultTemplate" PagerMode="NumericFirstLast" PageSize="25"
                                                                                        QuickPages="4" PageLinkCssClass="PageLinkCssClass" />
                                                                                    <ig:Filtering FilteringCssClass="HeaderStyleDefault" FilterRuleDropDownItemCssClass="left-align">
                                                                                        <ColumnSettings>
                                                                                            <ig:ColumnFilteringSetting ColumnKey="Select" Enabled="false" />
                                                                                        </ColumnSettings>
                                                                                    </ig:Filtering>
                                                                                    <ig:Sorting SortingMode="Multi">
                                                                                        <ColumnSettings>
                                                                                            <ig:SortingColumnSetting ColumnKey="Select" Sortable="false" />
                                                                                        </ColumnSettings>
                                                                                    </ig:Sorting>
                                                                                    <ig:EditingCore>
                                                                                        <EditingClientEvents CellValueChanged="GridView_Editing_CellValueChanged" />
                                                                                        <Behaviors>
                                                                                            <ig:CellEditing>
                                                                                                <ColumnSettings>
                                                                                                    <ig:EditingColumnSetting ColumnKey="Select" ReadOnly="false" />
                                                                                                    <ig:EditingColumnSetting ColumnKey="Name" ReadOnly="true" />
                                                                                                </ColumnSettings>
                                                                                            </ig:CellEditing>
                                                                                        </Behaviors>
                                                                                    </ig:EditingCore>
                                                                                    <ig:Activation>
                                                                                    </ig:Activation>
                                                                                    <ig:Selection RowSelectType="Single" CellClickAction="Row" />
                                                                                </Behaviors>
                                                                            </ig:WebDataGrid>
                                                                        </td>
                                                                        <td width="5%">
                                                                            <table>
                                                                                <tr>
                                                                                    <td valign="middle">
                                                                                        <asp:ImageButton ID="ACodeUp" runat="server" onmouseout="SetUPImageOff(this)" onmouseover="SetUPImageOn(this)"
                                                                                            src="../images/Btn_Moveup.gif" alt="Move Up" Width="40px" Height="40px" border="0"
                                                                                            Visible="true" OnClick="ACodeUp_Click" />
                                                                                    </td>
                                                                                </tr>
                                                                                <tr>
                                                                                    <td height="10px">
                                                                                    </td>
                                                                                </tr>
                                                                                <tr>
                                                                                    <td>
                                                                                        <asp:ImageButton ID="ACodeDown" runat="server" onmouseout="SetDOWNImageOff(this)"
                                                                                            onmouseover="SetDOWNImageOn(this)" src="../images/Btn_Movedown.gif" alt="Move Down"
                                                                                            Width="40px" Height="40px" border="0" Visible="true" OnClick="ACodeDown_Click" />
                                                                                    </td>
                                                                                </tr>
                                                                            </table>
                                                                        </td>
                                                                    </tr>
                                                                    <tr>
                                                                        <td colspan="2" align="left">
                                                                            <asp:CheckBox ID="ACodeChkSelectAll" runat="server" Text="Select All" CssClass="LabelCss"
                                                                                AutoPostBack="true" OnClick="ChkHeadClick(this,'ctl00_ContentPlaceHolder3_hdnACodeChkSelectAll')"
                                                                                OnCheckedChanged="ChkHead_CheckedChanged" />
                                                                            <asp:HiddenField ID="hdnACodeChkSelectAll" runat="server" />
                                                                        </td>
                                                                    </tr>
                                                                </table>
                                                            </td>
                                                            <td class="td_width_25">
                                                            </td>
                                                        </tr>
                                                    </table>
                                                </ContentTemplate>
                                            </asp:UpdatePanel>
                                        </div>
                                        <div id="CommentContentDiv" style="display: none;">
                                            <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                                                <ContentTemplate>
                                                    <table class="TableStyle DefaultFont ">
                                                        <tr>
                                                            <td class="td_height_5" colspan="4">
                                                            </td>
                                                        </tr>
                                                        <tr>
                                                            <td class="td_width_25">
                                                            </td>
                                                            <td width="50%" align="left" valign="top" id="TDComment">
                                                                <table>
                                                                    <tr>
                                                                        <td>
                                                                            <ig:WebDataGrid ID="ResultGridView" runat="server" AltItemCssClass="RowAlternateStyleDefault"
                                                                                HeaderCaptionCssClass="HeaderStyleDefault Border_Left" Height="100%" ItemCssClass="RowStyleDefault"
                                                                                DataKeyFields="Name" AutoGenerateColumns="False"
                                                                                OnHeaderCheckBoxClicked="SampleGridView_HeaderCheckBoxClicked" OnPageIndexChanged="SampleGridView_PageIndexChanged">
                                                                                <Columns>
                                                                                    <ig:UnboundCheckBoxField HeaderChecked="False" Key="Select" Width="25px" HeaderCheckBoxMode="Off">
                                                                                        <CheckBox CheckedImageUrl="~/Images/Checked.png" UncheckedImageUrl="~/Images/Unchecked.png" />
                                                                                        <Header CssClass="left_align" Tooltip="Select All" />
                                                                                    </ig:UnboundCheckBoxField>
                                                                                    <ig:BoundDataField DataFieldName="Name" Key="Name" Width="100%">
                                                                                        <Header Text="Name" />
                                                                                    </ig:BoundDataField>
                                                                                </Columns>
                                                                                <Behaviors>
                                                                                    <ig:Paging PagerCssClass="Pager_ResultTemplate" PagerMode="NumericFirstLast" PageSize="25"
                                                                                        QuickPages="4" PageLinkCssClass="PageLinkCssClass" />
                                                                                    <ig:Filtering FilteringCssClass="HeaderStyleDefault" FilterRuleDropDownItemCssClass="left-align">
                                                                                        <ColumnSettings>
                                                                                            <ig:ColumnFilteringSetting ColumnKey="Select" Enabled="false" />
                                                                                        </ColumnSettings>
                                                                                    </ig:Filtering>
                                                                                    <ig:Sorting SortingMode="Multi">
                                                                                        <ColumnSettings>
                                                                                            <ig:SortingColumnSetting ColumnKey="Select" Sortable="false" />
                                                                                        </ColumnSettings>
                                                                                    </ig:Sorting>
                                                                                    <ig:EditingCore>
                                                                                        <EditingClientEvents CellValueChanged="GridView_Editing_CellValueChanged" />
                                                                                        <Behaviors>
                                                                                            <ig:CellEditing>
                                                                                                <ColumnSettings>
                                                                                                    <ig:EditingColumnSetting ColumnKey="Select" ReadOnly="false" />
                                                                                                    <ig:EditingColumnSetting ColumnKey="Name" ReadOnly="true" />
                                                                                                </ColumnSettings>
                                                                                            </ig:CellEditing>
                                                                                        </Behaviors>
                                                                                    </ig:EditingCore>
                                                                                    <ig:Activation>
                                                                                    </ig:Activation>
                                                                                    <ig:Selection RowSelectType="Single" CellClickAction="Row" />
                                                                                </Behaviors>
                                                                            </ig:WebDataGrid>
                                                                        </td>
                                                                        <td>
                                                                            <table>
                                                                                <tr>
                                                                                    <td valign="middle">
                                                                                        <asp:ImageButton ID="ResultUp" runat="server" onmouseout="SetUPImageOff(this)" onmouseover="SetUPImageOn(this)"
                                                                                            src="../images/Btn_Moveup.gif" alt="Move Up" Width="40px" Height="40px" border="0"
                                                                                            Visible="true" OnClick="ResultUp_Click" />
                                                                                    </td>
                                                                                </tr>
                                                                                <tr>
                                                                                    <td height="10px">
                                                                                    </td>
                                                                                </tr>
                                                                                <tr>
                                                                                    <td>
                                                                                        <asp:ImageButton ID="ResultDown" runat="server" onmouseout="SetDOWNImageOff(this)"
                                                                                            onmouseover="SetDOWNImageOn(this)" src="../images/Btn_Movedown.gif" alt="Move Down"
                                                                                            Width="40px" Height="40px" border="0" Visible="true" OnClick="ResultDown_Click" />
                                                                                    </td>
                                                                                </tr>
                                                                            </table>
                                                                        </td>
                                                                    </tr>
                                                                    <tr>
                                                                        <td colspan="2" align="left">
                                                                            <asp:CheckBox ID="ResultChkSelectAll" runat="server" Text="Select All" CssClass="LabelCss"
                                                                                AutoPostBack="true" OnClick="ChkHeadClick(this,'ctl00_ContentPlaceHolder3_hdnResultChkSelectAll')"
                                                                                OnCheckedChanged="ChkHead_CheckedChanged" />
                                                                            <asp:HiddenField ID="hdnResultChkSelectAll" runat="server" />
                                                                        </td>
                                                                    </tr>
                                                                </table>
                                                            </td>
                                                            <td class="td_width_25">
                                                            </td>
                                                        </tr>
                                                    </table>
                                                </ContentTemplate>
                                            </asp:UpdatePanel>
                                        </div>
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
