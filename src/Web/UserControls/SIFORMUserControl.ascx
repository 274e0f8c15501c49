<%@ Control Language="C#" AutoEventWireup="true" CodeFile="SIFORMUserControl.ascx.cs" Inherits="UserControls_SIFORMUserControl" %>

<table>
    <tr>
        <td>
            <table cellpadding="5" style="height:100%; width:100%" border="0">
                <tr>
                    <td>
                        <asp:Label ID="SpecialInfoHeaderLabel" runat="server" Text="Label"></asp:Label>
                    </td>
                </tr>
            </table> 
        </td>
    </tr>
    <tr>
        <td>        
            <asp:Panel ID="SpecInfoPanel" runat="server" ScrollBars="Auto">
                <asp:Table ID="SpecInfoTable" runat="server" Height="100%" Width="100%" BorderColor="Gray" CssClass="DefaultFont" BackColor="#ECEDED"></asp:Table>
            </asp:Panel>
        </td>
    </tr>
</table>
