<%@ Control Language="C#" AutoEventWireup="true" CodeFile="BatchNumberModification.ascx.cs" Inherits="BatchNumberModification" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>

<link href="../Css/AjaxStyles.css" rel="stylesheet" type="text/css" />
<style type="text/css">
    .style1
    {
        width: 445px;
    }
</style>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
    <asp:Panel ID="BatchNumPopup" runat="server" Style="display: none"
        CssClass="modalPopup" Width="270px">
        <asp:Button ID="hiddenTargetControlForModalPopup" runat="server" Style="display: none" />
        <asp:Panel ID="BatchNumPopupDragHandle" runat="server" Style="cursor: move; background-color: #DDDDDD;
                border: solid 1px Gray; color: Black">
        </asp:Panel>
            <div id="BatchNumDiv">
                <table border="3" style="background-color:#eceded;text-align:left" Width="270px">
                    <tr>
                        <td colspan="2" align="center">
                            <asp:Label ID="lblTitle" runat="server" Text="Batch Number"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td>
                            <asp:Label ID="LblInitialValue" runat="server" Text="Initial Value"></asp:Label> :
                        </td>
                        <td>
                            &nbsp;<asp:Label ID="lblBatchNum" runat="server"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td colspan="2">
                            <asp:TextBox ID="txtBatchNum" runat="server" MaxLength="24"
                                Width="250px"></asp:TextBox>
                        </td>
                    </tr>
                    <tr>
                        <td colspan="2" align="center">
                            <table>
                                <tr>
                                    <td>
                                        <asp:ImageButton ID="SaveButton1" runat="server" Width="89px" Height="32px" AlternateText="Save" border="0" CssClass="Pointer" OnClick="SaveButton1_Click" />
                                        <asp:Button ID="SaveButton" runat="server" Visible="false"
                                            Text="Save" Width="56pt"
                                            OnClick="SaveButton_Click" />
                                    </td>
                                    <td>&nbsp;</td>
                                    <td>
                                        <asp:ImageButton ID="CancelButton1" runat="server" AlternateText="Cancel"
                                            Width="89px" Height="32px" border="0" CssClass="Pointer" OnClick="CancelButton1_Click" />
                                        <asp:Button ID="CancelButton" runat="server" Visible="false"
                                            Text="Cancel" Width="56pt"
                                            OnClick="CancelButton_Click" />
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
               </div>

        </asp:Panel>
         <cc1:ModalPopupExtender ID="BatchNumModalPopup" runat="server"
            BehaviorID="BatchNumModalPopupBehavior"
            TargetControlID="hiddenTargetControlForModalPopup"
            PopupControlID="BatchNumPopup"
            BackgroundCssClass="modalBackground"
            DropShadow="true"
            PopupDragHandleControlID="BatchNumPopupDragHandle"
            RepositionMode="RepositionOnWindowResizeAndScroll">
        </cc1:ModalPopupExtender>
    </ContentTemplate>
</asp:UpdatePanel>
