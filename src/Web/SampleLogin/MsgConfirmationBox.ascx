<%@ Control Language="C#" AutoEventWireup="true" CodeFile="MsgConfirmationBox.ascx.cs" Inherits="MsgConfirmationBox" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>

<link href="../Css/AjaxStyles.css"  rel="stylesheet" type="text/css" />
<link href="../Css/LWCss.css"  rel="stylesheet" type="text/css" />

<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:Panel ID="MsgConfirmationPopup" runat="server" Style="display: none" CssClass="modalPopup">
    <asp:Button ID="hiddenTargetControlForMsgConfirmation" runat="server" style="display:none" />
    <asp:Panel ID="MsgConfirmationPopupDragHandle" runat="server" Style="cursor: move;background-color:#eceded;border:solid 3px Gray;color:Black">
    <table cellspacing="5" cellpadding="0" border="0" style="height:200px;width:100%;text-align:center;vertical-align:middle">
        <tr>
            <td style="width:100%; text-align:center">
                <asp:Label ID="lblMessage" runat="server" Text="Label"></asp:Label>
            </td>
        </tr>
        <tr>
            <td align="center" style="width:100%">
                <table>
                    <tr>
                        <td>
                            <asp:ImageButton ID="OkButton" runat="server" Width="89px" Height="32px" border="0" CssClass="Pointer" AlternateText="Ok" CausesValidation="false" OnClick="OkButton_Click" />
                        </td>            
                        <td>
                        </td>
                        <td>
                            <asp:ImageButton ID="CancelButton" runat="server" Width="89px" Height="32px" border="0" CssClass="Pointer" AlternateText="Cancel" CausesValidation="false" />
                        </td>            
                    </tr>
                </table> 
            </td>
            
        </tr>
    </table>
        
    </asp:Panel>
</asp:Panel>
<cc1:ModalPopupExtender ID="MsgConfirmationModalPopup" runat="server" BehaviorID="MsgConfirmationModalPopupBehavior" TargetControlID="hiddenTargetControlForMsgConfirmation" PopupControlID="MsgConfirmationPopup" BackgroundCssClass="modalBackground" DropShadow="true" OnCancelScript="onCancel()" PopupDragHandleControlID="MsgConfirmationPopupDragHandle" RepositionMode="RepositionOnWindowScroll" CancelControlID="CancelButton">
</cc1:ModalPopupExtender>
</ContentTemplate>
</asp:UpdatePanel>
