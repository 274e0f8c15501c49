<%@ Page EnableEventValidation="false" Title="Home Page" Language="C#" MasterPageFile="~/MasterPage/MasterPage.master" AutoEventWireup="true"  Inherits="LWPages_Home" EnableViewState="false" EnableViewStateMac="true" ViewStateEncryptionMode="Never"%>

<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="Server" EnableViewState="false">

<script language="javascript" type="text/javascript">
    function SetSizeHome() {
        setTabCookie("PageName", "Home", "", "/");
        setSizeMain();
    }
</script> 

</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder3" Runat="Server">
    
            <asp:UpdatePanel runat="server" ID="UpdatePanel1">
                    <ContentTemplate>
                 <table border="0">
                    <tr>
                        <td ID="HomeTD" width="100%" height="100%">
                        </td>
                    </tr>
                </table>
        </ContentTemplate>
        </asp:UpdatePanel>
</asp:Content>
