<%@ Page Title="Result Entry" Language="C#" MasterPageFile="~/MasterPage/MasterPage.master" AutoEventWireup="true"
    CodeFile="QueryConfiguration.aspx.cs" Inherits="ResultsEntry_QueryConfiguration" EnableViewStateMac="true"
    EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<%@ Register Src="~/ResultsEntry/UserControls/SampleDialogue.ascx" TagName="SampleDialogue" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder3" runat="server">
    <table class="TableStyle">
        <tr align="left" valign="top">
            <td id="QueryConfigTD" class="td_height_100_pers td_width_100_Perc">
                <asp:UpdatePanel ID="UpdatePanel4" runat="server">
                    <ContentTemplate>
                        <uc1:SampleDialogue ID="SampleDialogue1" runat="server" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
    </table>
</asp:Content>
