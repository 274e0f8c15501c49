<%@ Page Language="C#" MasterPageFile="~/MasterPage/MasterPage.master" AutoEventWireup="true"
    CodeFile="LWExpOptions.aspx.cs" Inherits="LWExpOptions" Title="Options" EnableViewStateMac="true"
    EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="Server">
    <link href="../Css/GalleVan.css" rel="stylesheet" type="text/css" />
    <link href="../Css/LWCss.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function IsNumber(e) {
            if (!((e.keyCode >= 48 && e.keyCode <= 57) || (e.keyCode == 46))) {
                e.returnValue = false;
            }
        }

        function SetSize() {
            setTabCookie("PageName", "LWExpOptions", "", "/");
            setSizeMain();
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder3" runat="Server">
    <div>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
            
                <table align="center" class="middle_align center_align TableStyle">
                    <tr>
                        <td class="content_bg_color td_height_20">
                        </td>
                    </tr>
                    <tr>
                        <td id="OPTIONTD" class="content_bg_color td_width_35" valign="top" align="center">
                            <table class="TableStyle TabsBackground_ResultTemplate Border_All td_width_35">
                                <tr class="help_back">
                                    <td  class="Border_Bottom td_height_20 left_align" colspan="3">
                                        <span class="Screen_Name">
                                            <asp:Label ID="LblOptions" runat="server"></asp:Label></span>
                                    </td>
                                </tr>
                                <tr>
                                    <td width="225" align="left" valign="middle" height="35">
                                        <span class="SelectLocationCode_GridText">
                                            <asp:Label ID="LblNoDays" runat="server" Text="No.of days data to display"></asp:Label></span>
                                    </td>
                                    <td colspan="2" align="left" valign="middle">
                                        <asp:TextBox ID="NoOfDaysTextBox" runat="server" class="TextBoxes08" MaxLength="3"></asp:TextBox>
                                    </td>
                                </tr>
                                <tr>
                                    <td align="left" valign="middle" height="25">
                                        <span class="SelectLocationCode_GridText">
                                            <asp:Label ID="LblReportable" runat="server" Text="Display non reportable analyses"></asp:Label></span>
                                    </td>
                                    <td colspan="2" align="left" valign="middle">
                                        <asp:CheckBox ID="NonRepAnalysisCheckBox" runat="server" />
                                    </td>
                                </tr>
                                <tr>
                                    <td align="left" valign="middle" height="25">
                                        <span class="SelectLocationCode_GridText">
                                            <asp:Label ID="LblDate" runat="server" Text="Date options"></asp:Label></span>
                                    </td>
                                    <td class="LabelCss" align="left" colspan="2">
                                        <table>
                                            <tr>
                                                <td align="left">
                                                    <asp:RadioButton ID="DateOnlyRadioButton" runat="server" GroupName="RS" /><asp:Label ID="LblOnlyDate" runat="server" Text="Show date only"></asp:Label>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td align="left">
                                                    <asp:RadioButton ID="DateNTimeRadioButton" runat="server" GroupName="RS" /><asp:Label ID="LblDateTime" runat="server" Text="Show datetime"></asp:Label>
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                </tr>
                                <tr>
                                    <td align="center" colspan="3" valign="middle" height="44">
                                        <table>
                                            <tr>
                                                <td align="center">
                                                    <asp:ImageButton ID="OKButton1" runat="server" alt="OK" Width="89px" Height="32px"
                                                        border="0" OnClick="OKButton1_Click" />
                                                    <asp:Button ID="OKButton" runat="server" Visible="false" Text="OK" Width="59px" OnClick="OKButton_Click" />
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                </tr>
                                <tr>
                                    <td height="3" colspan="3">
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
            
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
</asp:Content>
