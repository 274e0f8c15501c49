<%@ Page Title="Configuration" Language="C#" MasterPageFile="~/MasterPage/MasterPage.master" AutoEventWireup="true" CodeFile="LWExpConfig.aspx.cs" Inherits="LWExpConfig" EnableViewStateMac="false" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>
<%@ Register Src="~/WebExplorer/UserControl/SaveAsDialog.ascx" TagName="SaveAsDialog" TagPrefix="uc1" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="ig" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="Server">
    <script type="text/javascript">
        var configGridClientId = '<%= ConfigGridView.ClientID %>';
        var configGridUniqueId = '<%= ConfigGridView.UniqueID %>';

        function SetSize() {
            setTabCookie("PageName", "LWExpConfig", "", "/");
            setSizeMain();
        }

        function SetUPImageOn(object) {
            object.src = "../images/Btn_Moveup_hove.gif";
        }
        function SetUPImageOff(object) {
            object.src = "../images/Btn_Moveup.gif";
        }
        function SetDOWNImageOn(object) {
            object.src = "../images/Btn_Movedow_hove.gif";
        }
        function SetDOWNImageOff(object) {
            object.src = "../images/Btn_Movedown.gif";
        }

        // Select All: ticked, the server ticks every field; unticked here, it clears them all ("none").
        function ChkHeadClick() {
            var chkHead = document.getElementById('<%= ChkHead.ClientID %>');
            document.getElementById('<%= hdnSelectAll.ClientID %>').value = chkHead.checked ? "true" : "none";
        }

        // A field unticked while all were: Select All is unticked and the server keeps the fields ticked ("false").
        function ConfigGridView_Editing_CellValueChanged(grid, eventArgs) {
            var chkHead = document.getElementById('<%= ChkHead.ClientID %>');
            if (eventArgs.get_cell().get_column().get_key() == 'Select' && !eventArgs.get_newValue() && chkHead.checked) {
                chkHead.checked = false;
                document.getElementById('<%= hdnSelectAll.ClientID %>').value = "false";
            }
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder3" runat="Server">
    <asp:UpdatePanel ID="UpdatePanel6" runat="server" ChildrenAsTriggers="true">
        <ContentTemplate>
            <table class="TableStyle">
                <tr>
                    <td valign="top" class="td_height_20_pers">
                        <table class="TableStyle center_align TabsBackground_ResultTemplate td_height_100_pers border-all">
                            <tr>
                                <td align="center">
                                    <table class="TableStyle td_width_50" align="center">
                                        <tr>
                                            <td align="right">
                                                <asp:HiddenField ID="hdnItemArray" runat="server" EnableViewState="true" />
                                                <asp:HiddenField ID="hdnSelectAll" runat="server" EnableViewState="true" />
                                                <asp:UpdatePanel ID="updGrid" runat="server">
                                                    <ContentTemplate>
                                                        <ig:WebDataGrid ID="ConfigGridView" runat="server" Height="100%" Width="100%"
                                                            StyleSetName="default" AltItemCssClass="RowAlternateStyleDefault"
                                                            HeaderCaptionCssClass="HeaderStyleDefault Border_Left" ItemCssClass="RowStyleDefault"
                                                            AutoGenerateColumns="false" DataKeyFields="Name"
                                                            OnPageIndexChanged="ConfigGridView_PageIndexChanged">
                                                            <Columns>
                                                                <ig:UnboundCheckBoxField Key="Select" Width="25px" HeaderChecked="false"
                                                                    HeaderCheckBoxMode="Off" ToolTipChecked="" ToolTipPartial="" ToolTipUnchecked="">
                                                                    <CheckBox CheckedImageUrl="~/Images/Checked.png" UncheckedImageUrl="~/Images/Unchecked.png" />
                                                                    <Header Tooltip="Select All" />
                                                                </ig:UnboundCheckBoxField>
                                                                <ig:BoundDataField Key="Name" DataFieldName="Name" Width="100%" Hidden="true">
                                                                    <Header Text="" />
                                                                </ig:BoundDataField>
                                                                <ig:BoundDataField Key="AliasName" DataFieldName="AliasName" Width="100%">
                                                                    <Header Text="Name" />
                                                                </ig:BoundDataField>
                                                            </Columns>
                                                            <Behaviors>
                                                                <ig:Sorting SortingMode="Multi">
                                                                    <ColumnSettings>
                                                                        <ig:SortingColumnSetting ColumnKey="Select" Sortable="false" />
                                                                        <ig:SortingColumnSetting ColumnKey="AliasName" Sortable="true" />
                                                                    </ColumnSettings>
                                                                </ig:Sorting>
                                                                <ig:EditingCore>
                                                                    <EditingClientEvents CellValueChanged="ConfigGridView_Editing_CellValueChanged" />
                                                                    <Behaviors>
                                                                        <ig:CellEditing>
                                                                            <ColumnSettings>
                                                                                <ig:EditingColumnSetting ColumnKey="Select" ReadOnly="false" />
                                                                            </ColumnSettings>
                                                                            <EditModeActions EnableF2="false" />
                                                                        </ig:CellEditing>
                                                                    </Behaviors>
                                                                </ig:EditingCore>
                                                                <ig:Activation>
                                                                </ig:Activation>
                                                                <ig:Selection CellClickAction="Row" RowSelectType="Single">
                                                                </ig:Selection>
                                                            </Behaviors>
                                                        </ig:WebDataGrid>
                                                    </ContentTemplate>
                                                </asp:UpdatePanel>
                                            </td>
                                            <td class="td_width_5" align="left">
                                                <table>
                                                    <tr>
                                                        <td valign="middle">
                                                            <asp:ImageButton ID="SampleUp" runat="server" onmouseout="SetUPImageOff(this)"
                                                                onmouseover="SetUPImageOn(this)" src="../images/Btn_Moveup.gif" alt="Move Up"
                                                                Width="40px" Height="40px" border="0" Visible="true" OnClick="SampleUp_Click" />
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td class="td_height_10"></td>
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
                                            <td>
                                                <table width="100%">
                                                    <tr>
                                                        <td class="td_width_30" width="100%" valign="middle">
                                                            <asp:CheckBox ID="ChkHead" runat="server" Text="Select All" Padding="0"
                                                                AutoPostBack="true" CausesValidation="true" OnClick="ChkHeadClick()"
                                                                OnCheckedChanged="ChkHead_CheckedChanged" />
                                                        </td>
                                                        <td align="right">
                                                            <asp:Label ID="Label1" runat="server" Text="Sample Group"></asp:Label>
                                                        </td>
                                                        <td align="right">
                                                            <asp:DropDownList ID="SelectFieldDropDownList" runat="server" AutoPostBack="true"
                                                                Width="250px" Height="20px"
                                                                OnSelectedIndexChanged="SelectFieldDropDownList_SelectedIndexChanged">
                                                            </asp:DropDownList>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </td>

                                        </tr>
                                    </table>
                                </td>
                            </tr>
                            <tr>
                                <td class="TabsBackground_ResultTemplate center_align middle_align" style="border-top: #a7a7a7 solid 1px;">
                                    <table class="TableStyle">
                                        <tr>
                                            <td>
                                                <table>
                                                    <tr>
                                                        <td>
                                                            <asp:Label ID="lblTemplate" runat="server" Text="Template name"></asp:Label>
                                                        </td>
                                                        <td>
                                                            <asp:DropDownList ID="DdlTemplateName" runat="server" AutoPostBack="true"
                                                                Width="300px" Height="20px"
                                                                OnSelectedIndexChanged="DdlTemplateName_SelectedIndexChanged">
                                                            </asp:DropDownList>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </td>
                                            <td align="right">
                                                <asp:ImageButton ID="OKButton1" runat="server" alt="OK" Width="89px" Height="32px"
                                                    border="0" OnClick="OKButton1_Click" />
                                            </td>
                                            <td style="width: 5px">
                                                <uc1:SaveAsDialog ID="SaveAsDialog" runat="server" />
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                        </table>
                    </td>
                </tr>
            </table>
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="DdlTemplateName" EventName="SelectedIndexChanged" />
        </Triggers>
    </asp:UpdatePanel>
</asp:Content>
