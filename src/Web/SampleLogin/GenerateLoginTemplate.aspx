<%@ Page Language="C#" MasterPageFile="~/MasterPage/MasterPage.master" AutoEventWireup="true" CodeFile="GenerateLoginTemplate.aspx.cs" Inherits="GenerateLoginTemplate" Title="Generate Login Template" EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>
<%@ Register Src="~/SampleLogin/GenerateTemplate1.ascx" TagName="GenerateTemplate1" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder3" runat="Server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" ChildrenAsTriggers="true">
        <ContentTemplate>
            <uc1:GenerateTemplate1 ID="LoginTemplate" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
