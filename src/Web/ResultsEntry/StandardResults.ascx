<%@ Control Language="C#" AutoEventWireup="true" CodeFile="StandardResults.ascx.cs" Inherits="ResultsEntry_StandardResults" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="ig" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>

<link href="~/Css/LWCss.css" rel="stylesheet" type="text/css" />
<link href="~/Css/GalleVan.css" rel="stylesheet" type="text/css" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:Panel ID="StandardResult" runat="server" Style="display: none; margin-top: 20px;" Height="390px" Width="250px" CssClass="modalPopup" ScrollBars="Auto">
            <asp:Button ID="hiddenTargetControlForModalPopup" runat="server" Style="display: none" />
            <table class="TableStyle TabsBackground_ResultTemplate">
                <tr>
                    <td align="left" height="20px" bgcolor="#bbc6d4">
                        <asp:Label ID="lblTitle" runat="server" CssClass="Screen_Name"></asp:Label>
                    </td>
                </tr>
                <tr>
                    <td align="center">
                        <ig:WebDataGrid ID="StdRltsGridView" runat="server" AutoGenerateColumns="False" EnableTheming="True" EnableAjax="True" BorderStyle="None" EnableDataViewState="True" StyleSetName="Default" Height="300px" Width="230px">
                            <Columns>
                                <ig:BoundDataField DataFieldName="Code" Key="Code">
                                    <Header Text="Code" />
                                </ig:BoundDataField>
                                <ig:BoundDataField DataFieldName="Value" Key="Value">
                                    <Header Text="Value" />
                                </ig:BoundDataField>
                            </Columns>
                            <Behaviors>
                                <ig:Selection CellClickAction="Row" RowSelectType="Single">
                                    <AutoPostBackFlags CellSelectionChanged="False" />
                                </ig:Selection>
                                <ig:ColumnResizing>
                                </ig:ColumnResizing>
                                <ig:EditingCore>
                                    <Behaviors>
                                        <ig:CellEditing Enabled="False">
                                        </ig:CellEditing>
                                    </Behaviors>
                                </ig:EditingCore>
                            </Behaviors>
                        </ig:WebDataGrid>
                    </td>
                </tr>
                <tr>
                    <td height="20px">
                    </td>
                </tr>
                <tr>
                    <td align="center">
                        <table>
                            <tr>
                                <td>
                                    <asp:ImageButton ID="btnSave" runat="server" CausesValidation="False" alt="Save" Width="89px" Height="32px" border="0" OnClick="btnSave_Click" />
                                </td>
                                <td width="20px">
                                </td>
                                <td>
                                    <asp:ImageButton ID="btnCancel" runat="server" CausesValidation="False" alt="Cancel" Width="89px" Height="32px" border="0" />
                                </td>
                            </tr>
                        </table>
                    </td>
                </tr>
            </table>
        </asp:Panel>
        <cc1:ModalPopupExtender ID="StandardResultPopUp" runat="server" TargetControlID="hiddenTargetControlForModalPopup" PopupControlID="StandardResult" BackgroundCssClass="modalBackground" DropShadow="false" CancelControlID="btnCancel" RepositionMode="RepositionOnWindowScroll">
        </cc1:ModalPopupExtender>
    </ContentTemplate>
</asp:UpdatePanel>
