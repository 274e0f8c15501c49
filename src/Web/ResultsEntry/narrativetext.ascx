<%@ Control Language="C#" AutoEventWireup="true" CodeFile="narrativetext.ascx.cs" Inherits="ResultsEntry_NarrativeText" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <table class="TabsBackground_ResultTemplate">
            <tr>
                <td bgcolor="#bbc6d4" style="padding: 10px;">
                    <asp:Label ID="lblTitle" runat="server" Text="" CssClass="Screen_Name"></asp:Label>
                </td>
                <tr>
                    <td align="center">
                        <table>
                            <tr>
                                <td colspan="2" height="5px">
                                </td>
                            </tr>
                            <tr>
                                <td colspan="2" align="center">
                                    <asp:TextBox ID="NarrativeTextBox" runat="server" Height="112px" TextMode="MultiLine" Width="348px"></asp:TextBox>
                                </td>
                            </tr>
                            <tr>
                                <td align="center">
                                    <asp:ImageButton ID="ButtonSave" runat="server" alt="Save" Width="89px" Height="32px" border="0" OnClick="ButtonSave_Click" />
                                </td>
                                <td align="center">
                                    <asp:ImageButton ID="btnCancel" runat="server" CausesValidation="false" alt="Cancel" Width="89px" Height="32px" border="0" OnClick="ButtonCancel_Click" />
                                </td>
                            </tr>
                        </table>
                    </td>
                </tr>
        </table>
    </ContentTemplate>
</asp:UpdatePanel>
