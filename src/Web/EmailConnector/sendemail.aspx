<%@ Page Language="C#" MasterPageFile="~/MasterPage/MasterPage.master" AutoEventWireup="true" CodeFile="sendemail.aspx.cs" Inherits="EmailConnector_SendEmail" EnableViewStateMac="false" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="Server">
    <link href="../Css/GalleVan.css" rel="stylesheet" type="text/css" />
    <link href="../Css/LWCss.css" rel="Stylesheet" type="text/css" />

    <script language="javascript" type="text/javascript">
        function SetSizeSendEmail() {
            setTabCookie("PageName", "SendEmail", "", "/");
            setSizeMain();
        }
    </script>
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder3" runat="Server">
    <asp:UpdatePanel ID="UpdatePanel5" runat="server">
        <ContentTemplate>

            <div>
                <table border="0">
                    <tr>
                        <td height="15" valign="middle" bgcolor="#dbdede">&nbsp;</td>
                    </tr>
                    <tr>
                        <td id="SendEmailTD" bgcolor="#dbdede" valign="top" align="center">
                            <table width="450px" border="0" cellspacing="0" cellpadding="0" style="border: #a7a7a7 solid 1px; background-color: #eceded">
                                <tr>
                                    <td height="26" align="left" valign="middle" bgcolor="#bbc6d4" colspan="2"><span class="Screen_Name">
                                        <asp:Label ID="LblSendEmailHeader" runat="server" Text=""></asp:Label></span></td>
                                </tr>
                                <tr>
                                    <td colspan="2" height="5px"></td>
                                </tr>
                                <tr>
                                    <td align="left" valign="middle"><span class="SelectLocationCode_GridText"></span></td>
                                    <td class="LabelCss" align="left" valign="top">
                                        <table cellpadding="0" cellspacing="0">
                                            <tr>
                                                <td width="130" height="22" align="right" valign="top" style="padding-right: 13px;">
                                                    <asp:Label ID="LblFromAddress" runat="server" Text="From"></asp:Label>
                                                </td>
                                                <td align="left" valign="middle">
                                                    <asp:TextBox ID="FromTextBox" runat="server" CssClass="TextBoxes11" Width="257px"></asp:TextBox>
                                                    <asp:RequiredFieldValidator ID="RFFromAddrValidator" runat="server" Width="120px" Display="None" ControlToValidate="FromTextBox" ErrorMessage="Please, Enter From Address" Style="text-align: left; position: static;" SetFocusOnError="true"></asp:RequiredFieldValidator>
                                                    <cc1:ValidatorCalloutExtender ID="ValidatorFromAddr1" runat="server" TargetControlID="RFFromAddrValidator"></cc1:ValidatorCalloutExtender>
                                                    <asp:RegularExpressionValidator ID="REFromAddrValidator" runat="server" ControlToValidate="FromTextBox" ErrorMessage="Invalid From Address" Display="None" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" SetFocusOnError="true"></asp:RegularExpressionValidator>
                                                    <cc1:ValidatorCalloutExtender ID="ValidatorFromAddr2" runat="server" TargetControlID="REFromAddrValidator"></cc1:ValidatorCalloutExtender>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td align="right" valign="middle" height="5"></td>
                                                <td align="left" valign="middle" height="5"></td>
                                            </tr>
                                            <tr>
                                                <td height="22" align="right" valign="middle" style="padding-right: 13px;">
                                                    <asp:Label ID="LblToAddress" runat="server" Text="To"></asp:Label>
                                                </td>
                                                <td align="left" valign="middle">
                                                    <asp:TextBox ID="ToTextBox" runat="server" CssClass="TextBoxes11" Width="257px"></asp:TextBox>
                                                    <asp:RequiredFieldValidator ID="RFToAddressValidator" runat="server" Width="120px" Display="None" ControlToValidate="ToTextBox" ErrorMessage="Please, Enter To Address" Style="text-align: left; position: static;" SetFocusOnError="true"></asp:RequiredFieldValidator>
                                                    <cc1:ValidatorCalloutExtender ID="ValidatortoAddr1" runat="server" TargetControlID="RFToAddressValidator"></cc1:ValidatorCalloutExtender>
                                                    <asp:RegularExpressionValidator ID="REToAddrValidator" runat="server" ControlToValidate="ToTextBox" ErrorMessage="Invalid To Address" Display="None" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" SetFocusOnError="true"></asp:RegularExpressionValidator>
                                                    <cc1:ValidatorCalloutExtender ID="ValidatortoAddr2" runat="server" TargetControlID="REToAddrValidator"></cc1:ValidatorCalloutExtender>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td align="right" valign="middle" height="5"></td>
                                                <td align="left" valign="middle" height="5"></td>
                                            </tr>
                                            <tr>
                                                <td height="22" align="right" valign="middle" style="padding-right: 13px;">
                                                    <asp:Label ID="LblCCAddress" runat="server" Text="CC"></asp:Label>
                                                </td>
                                                <td align="left" valign="middle">
                                                    <asp:TextBox ID="CCTextBox" runat="server" CssClass="TextBoxes11" Width="257px"></asp:TextBox>
                                                    <asp:RegularExpressionValidator ID="RECCAddressValidator" runat="server" ControlToValidate="CCTextBox" ErrorMessage="Invalid CC Address" Display="None" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" SetFocusOnError="true"></asp:RegularExpressionValidator>
                                                    <cc1:ValidatorCalloutExtender ID="ValidatorCCAddr" runat="server" TargetControlID="RECCAddressValidator"></cc1:ValidatorCalloutExtender>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td align="right" valign="middle" height="5"></td>
                                                <td align="left" valign="middle" height="5"></td>
                                            </tr>
                                            <tr>
                                                <td height="22" align="right" valign="middle" style="padding-right: 13px;">
                                                    <asp:Label ID="LblBCCAddress" runat="server" Text="BCC"></asp:Label>
                                                </td>
                                                <td align="left" valign="middle">
                                                    <asp:TextBox ID="BCCTextBox" runat="server" CssClass="TextBoxes11" Width="257px"></asp:TextBox>
                                                    <asp:RegularExpressionValidator ID="REBCCAddressValidator" runat="server" ControlToValidate="BCCTextBox" ErrorMessage="Invalid BCC Address" Display="None" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" SetFocusOnError="true"></asp:RegularExpressionValidator>
                                                    <cc1:ValidatorCalloutExtender ID="ValidatorBCCAddr" runat="server" TargetControlID="REBCCAddressValidator"></cc1:ValidatorCalloutExtender>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td align="right" valign="middle" height="5"></td>
                                                <td align="left" valign="middle" height="5"></td>
                                            </tr>
                                            <tr>
                                                <td height="22" align="right" valign="middle" style="padding-right: 13px;">
                                                    <asp:Label ID="LblSubject" runat="server" Text="Subject"></asp:Label>
                                                </td>
                                                <td align="left" valign="middle">
                                                    <asp:TextBox ID="SubjectTextBox" runat="server" CssClass="TextBoxes11" Width="257px"></asp:TextBox>
                                                </td>
                                            </tr>

                                            <tr>
                                                <td align="right" valign="middle" height="5"></td>
                                                <td align="left" valign="middle" height="5"></td>
                                            </tr>
                                            <tr>
                                                <td height="22" align="right" valign="middle" style="padding-right: 13px;">
                                                    <asp:ImageButton ID="AddAttachButton" runat="server" alt="Add Attachment" Width="89px" Height="32px" border="0" CausesValidation="false" OnClick="AddAttachButton_Click" />
                                                    <asp:Button ID="AddAttachButton1" runat="server" CssClass="ButtonCss" Visible="false" Text="Add Attachment" Width="143px" CausesValidation="false" OnClick="AddAttachButton_Click" />

                                                </td>
                                                <td align="left" valign="middle">
                                                    <asp:FileUpload ID="FileUpload1" runat="server" />


                                                </td>
                                            </tr>
                                            <tr>
                                                <td align="right" valign="middle" height="5"></td>
                                                <td align="left" valign="middle" height="5"></td>
                                            </tr>
                                            <tr>
                                                <td height="22" align="right" valign="middle" style="padding-right: 13px;">
                                                    <asp:ImageButton ID="RemoveAttachButton" runat="server" alt="Remove Attachment" Width="89px" Height="32px" border="0" CausesValidation="false" OnClick="RemoveAttachButton_Click" />
                                                    <asp:Button ID="RemoveAttachButton1" runat="server" CssClass="ButtonCss" Text="Remove Attachment" Width="143px" CausesValidation="false" Visible="false" OnClick="RemoveAttachButton_Click" />

                                                </td>
                                                <td align="left" valign="middle">
                                                    <asp:ListBox ID="AttachListBox" runat="server" Width="271px"></asp:ListBox>
                                                </td>
                                            </tr>
                                            <tr>
                                                <td align="right" valign="middle" height="5"></td>
                                                <td align="left" valign="middle" height="5"></td>
                                            </tr>
                                            <table width="100%">
                                                <tr align="left">
                                                    <td>
                                                        <asp:TextBox ID="MessageTextBox" runat="server" Height="180px" TextMode="MultiLine" Width="429px"></asp:TextBox>
                                                    </td>
                                                </tr>
                                            </table>
                                        </table>
                                    </td>
                                </tr>

                                <tr>
                                    <td align="center" colspan="2" bgcolor="#dbdede" height="20" valign="middle">
                                        <table border="0" cellpadding="0" cellspacing="0" width="250">
                                            <tr>
                                                <td align="right">
                                                    <asp:ImageButton ID="SendMailButton" runat="server" alt="Send" Width="89px" Height="32px" border="0" CausesValidation="false" OnClick="SendMailButton_Click" />
                                                    <asp:Button ID="SendMailButton1" runat="server" alt="OK" border="0" Height="32px" Text="Send" Width="89px" Visible="false" OnClick="SendMailButton_Click" />
                                                </td>
                                                <td width="10px"></td>
                                                <td align="left">
                                                    <asp:ImageButton ID="CancelButton" runat="server" alt="Cancel" Width="89px" Height="32px" border="0" CausesValidation="false" OnClick="CancelButton_Click" />
                                                    <asp:Button ID="CancelButton1" runat="server" alt="Cancel" border="0" Height="32px" Text="Cancel" Width="89px" CausesValidation="false" Visible="false" OnClick="CancelButton_Click" />
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                </tr>
                            </table>

                        </td>
                    </tr>


                </table>


            </div>
        </ContentTemplate>
        <Triggers>
            <asp:PostBackTrigger ControlID="AddAttachButton" />
        </Triggers>
    </asp:UpdatePanel>


</asp:Content>
