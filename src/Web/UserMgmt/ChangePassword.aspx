<%@ Page Language="C#" MasterPageFile="~/MasterPage/MasterPage.master" AutoEventWireup="true" CodeFile="ChangePassword.aspx.cs" Inherits="UserMgmt_ChangePassword" Title="Change Password" EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="Server">
    <link href="../Css/GalleVan.css" rel="stylesheet" type="text/css" />
    <link href="../Css/AjaxStyles.css" rel="stylesheet" type="text/css" />
    <link href="../Css/LWCss.css" rel="stylesheet" type="text/css" />
    
    <script language="javascript" type="text/javascript">
    
    function firebuttoneven(gettestbox,e)
    {
      if (e.keyCode==32) //space
      {
         event.returnValue= false;
      }
      if (e.keyCode==222) //single quote
      {
         event.returnValue= false;
      }
      if (e.keyCode==13) //enter
      {
         document.getElementById('ctl00_ContentPlaceHolder3_OKButton').focus();
      }
    }
    function SetFocus()
    {
        document.getElementById('CurrentPasswordTextBox').focus();
    }
    
    function validatetextbox(gettestbox,e)
    {
      if (e.keyCode==32) //space
      {
         event.returnValue= false;
      }
      if (e.keyCode==222) //single quote
      {
         event.returnValue= false;
      }
    }

    function SetSizeChangePassword() {
        setTabCookie("PageName", "ChangePassword", "", "/");
        setSizeMain();
    }

    </script>  
</asp:Content>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder3" runat="Server">

    <div>
 <asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
 
<table  align="center">
    <tr>
        <td height="15" valign="middle" bgcolor="#dbdede">&nbsp;</td>
   </tr>
   <tr>
    <td id="ChangePasswordTD" bgcolor="#dbdede" valign="top" align="center">
        <table width="425px"  border="0" cellspacing="0" cellpadding="0" style="border:#a7a7a7 solid 1px; background-color:#eceded">
            
            <tr>
                 <td height="26" align="left" valign="middle" bgcolor="#bbc6d4" colspan="2"><span  class="Screen_Name">
                  <asp:Label ID="LblUserHeader" runat="server" Text=""></asp:Label></span></td>
            </tr>
            <tr>
                <td colspan="2" height="5px"></td>
            </tr>
            <tr>
                <td align="left" valign="middle" height="25"><span class="SelectLocationCode_GridText"></span></td>
                <td class="LabelCss" align="left">
                    <table cellpadding="0" cellspacing="0">
                        <tr>
                            <td width="185" height="22" align="right" valign="middle" style="padding-right:13px;">
                                <asp:Label ID="LblCurrentPassword" runat="server" Text="Current Password" CssClass="LabelCss"></asp:Label></td>
                             <td align="left" valign="middle" >
                               <asp:TextBox ID="CurrentPasswordTextBox" runat="server" TextMode="Password" MaxLength="11" CssClass="TextBoxes11" onkeydown="validatetextbox(this,event)" ToolTip="Enter Current Password"></asp:TextBox>
                                    <asp:RequiredFieldValidator ID="RFVCurrentPassword" runat="server" Width="120px" Display="None" ControlToValidate="CurrentPasswordTextBox" ErrorMessage="Please,  Enter Current Password" style="position: static;" SetFocusOnError="True"></asp:RequiredFieldValidator>
                                    <cc1:ValidatorCalloutExtender ID="ValidatorCurrentPassword" runat="server" TargetControlID="RFVCurrentPassword"></cc1:ValidatorCalloutExtender>
                                  </td>
                        </tr>
                        <tr>
                             <td align="right" valign="middle" height="5"></td>
                             <td align="left" valign="middle" height="5"></td>
                        </tr>
                        <tr>
                             <td height="22" align="right" valign="middle" style="padding-right:13px;"><asp:Label ID="LblNewPassword" runat="server" Text="New Password"></asp:Label></td>
                             <td align="left" valign="middle">
                                    <asp:TextBox ID="NewPasswordTextBox" runat="server" MaxLength="11" TextMode="Password" onkeydown="validatetextbox(this,event)" CssClass="TextBoxes11" ToolTip="Enter New Password"></asp:TextBox>
                                     <asp:RequiredFieldValidator ID="RFNewPassword" runat="server" Width="120px" Display="None" ControlToValidate="NewPasswordTextBox" ErrorMessage="Please,  Enter New Password" style="text-align:left;position: static;" SetFocusOnError="True"></asp:RequiredFieldValidator>
                                      <cc1:ValidatorCalloutExtender ID="ValidatorNewPassword" runat="server" TargetControlID="RFNewPassword"></cc1:ValidatorCalloutExtender>
                              </td>
                        </tr>
                        <tr>
                              <td  align="right" valign="middle" height="5"></td>
                              <td height="5"></td>
                        </tr>
                        <tr>
                               <td height="22" align="right" valign="middle" style="padding-right:13px;">
                                    <asp:Label ID="LblConfirmNewPassword" runat="server" Text="Confirm New Password"></asp:Label></td>
                                <td align="left" valign="middle">
                                     <asp:TextBox ID="ConfirmNewPasswordTextBox" runat="server" MaxLength="11" TextMode="Password" onkeydown="firebuttoneven(this,event)" CssClass="TextBoxes11" ToolTip="Enter Confirm New Password"></asp:TextBox>
                                      <asp:RequiredFieldValidator ID="RFConfirmNewPassword" runat="server" Width="120px" Display="None" ControlToValidate="ConfirmNewPasswordTextBox" ErrorMessage="Please,  Enter Confirm New Password" style="text-align:left;position: static;" SetFocusOnError="True"></asp:RequiredFieldValidator>
                                        <cc1:ValidatorCalloutExtender ID="ValidatorConfirmNewPassword" runat="server" TargetControlID="RFConfirmNewPassword"></cc1:ValidatorCalloutExtender>
                                 </td>
                         </tr>
                    </table>
                </td>
            </tr>
             <tr>
                <td align="center" colspan="2" valign="middle" height="44">
                    <table width="250" border="0" cellspacing="0" cellpadding="0">
                        <tr>
                            <td align="right">
                                <asp:ImageButton ID="OKButton" runat="server" alt="OK" Width="89px" Height="32px" border="0" OnClick="OKButton_Click" /> 
                            </td>
                            <td width="10px"></td>
                            <td align="left">
                                <asp:ImageButton ID="CancelButton" runat="server" alt="Cancel" Width="89px" Height="32px" border="0" CausesValidation="False" OnClick="CancelButton_Click" />  
                            </td>
                        </tr>
                    </table>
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
