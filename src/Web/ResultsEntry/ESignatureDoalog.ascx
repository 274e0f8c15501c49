<%@ Control Language="C#" AutoEventWireup="true" CodeFile="ESignatureDoalog.ascx.cs" Inherits="ResultsEntry_ESignatureDoalog" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>

<link href="../../Css/GalleVan.css" rel="Stylesheet" type="text/css" />

<script language="javascript" type="text/javascript">
    
    function fireokbuttoneven(gettestbox,e)
    {
      if (e.keyCode==13)
      {
         document.getElementById('ctl00_ContentPlaceHolder3_ESignDialogWindow_btnOk').focus();
      }
    }
</script>

<style type="text/css">
    .style1
    {
    	width:445px;
    }
</style>

<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:Panel ID="ESignDialogPopup" runat="server" Style="display: none" CssClass="modalPopup" Width="350px">
            <asp:Button ID="hiddenTargetControlForModalPopup" runat="server" Style="display: none" />
            
            <asp:Panel ID="ESignDialogDragHandle" runat="server" Style="cursor: move; background-color: #DDDDDD;
                border: solid 1px Gray; color: Black">              
            </asp:Panel>
            
            <div id="ESignDiv">
                <table border="1" style="background-color:#eceded;text-align:left" >
                    <tr>
                        <td colspan="2" align="center">
                            <asp:Label ID="lblReasonForEsign" runat="server" Text="ESignature Required for:"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td>
                            <asp:Label ID="lblUser" runat="server" Text="User"></asp:Label>
                        </td>                       
                        <td>
                            <asp:TextBox ID="txtUser" runat="server" MaxLength="100" CssClass="TextBoxes11" Width="128px"></asp:TextBox>
                            <asp:RequiredFieldValidator ID="RFUserNameValidator" runat="server" Width="120px" Display="None"
                                ControlToValidate="txtUser" ErrorMessage="Please, Enter User Name"
                                style="text-align:left;position: static;" SetFocusOnError="True"></asp:RequiredFieldValidator>
                            <cc1:ValidatorCalloutExtender ID="ValidatorUserName" runat="server" TargetControlID="RFUserNameValidator">
                            </cc1:ValidatorCalloutExtender>                                       
                        </td>                        
                    </tr> 
                    <tr>
                        <td>
                            <asp:Label ID="lblPassword" runat="server" Text="Password"></asp:Label>
                        </td>
                        <td>
                            <asp:TextBox ID="txtPassword" runat="server" MaxLength="11" CssClass="TextBoxes11" TextMode="Password"
                                Width="128px" onkeydown="fireokbuttoneven(this,event)"></asp:TextBox>
                            <asp:RequiredFieldValidator ID="RFPasswordValidator" runat="server" Width="120px" Display="None"
                                ControlToValidate="txtPassword" ErrorMessage="Please, Enter Password"
                                style="text-align:left;position: static;" SetFocusOnError="True"></asp:RequiredFieldValidator>
                            <cc1:ValidatorCalloutExtender ID="ValidatorPassword" runat="server" TargetControlID="RFPasswordValidator">
                            </cc1:ValidatorCalloutExtender>                                        
                        </td>
                    </tr>                    
                    <tr>
                        <td>
                            <asp:Label ID="lblComments" runat="server" Text="Comments"></asp:Label>
                        </td>
                        <td>
                            <asp:DropDownList ID="cmbComments" runat="server" Width="269px"></asp:DropDownList>
                            <asp:TextBox ID="txtComments" runat="server" Width="269px" MaxLength="50"
                                onkeydown="fireokbuttoneven(this,event)"></asp:TextBox>
                            <asp:RequiredFieldValidator ID="RFCommentsValidator" runat="server" Width="120px" Display="None"
                                ControlToValidate="txtComments" ErrorMessage="Please, Enter Comments"
                                style="text-align:left;position: static;" SetFocusOnError="True"></asp:RequiredFieldValidator>
                            <cc1:ValidatorCalloutExtender ID="ValidatorComments" runat="server" TargetControlID="RFCommentsValidator">
                            </cc1:ValidatorCalloutExtender>                                        
                        </td>                        
                    </tr> 
                    <tr>
                        <td colspan="2" align="center">
                            <table>
                                <tr align="center">
                                    <td>                            
                                        <asp:ImageButton ID="btnOk" runat="server" alt="OK" Width="89px" Height="32px" border="0"
                                            style="cursor:pointer;" OnClick="OkButton_Click" /> 
                                    </td>
                                    <td>&nbsp;</td>                       
                                    <td>
                                        <asp:ImageButton ID="CancelButton" runat="server" alt="Cancel" Width="89px" Height="32px" border="0"
                                            CausesValidation="false" style="cursor:pointer;" OnClick="CancelButton_Click" />  
                                    </td>
                                </tr> 
                            </table>        
                        </td>
                    </tr>    
                    <tr>
                        <td align="left" colspan="2" >
                            <asp:Label ID="lblErrorMessage" runat="server" Text="Authentication failed. Please try again!"
                                Visible="false" style="color:Red"></asp:Label>
                        </td>
                    </tr>                               
                </table>   
               </div>   
               
        </asp:Panel>        
        <cc1:ModalPopupExtender ID="ESignModalPopup" runat="server" BehaviorID="ESignModalPopupBehavior"
            TargetControlID="hiddenTargetControlForModalPopup" PopupControlID="ESignDialogPopup"
            BackgroundCssClass="modalBackground" DropShadow="true" PopupDragHandleControlID="ESignDialogDragHandle"
            RepositionMode="RepositionOnWindowScroll">
        </cc1:ModalPopupExtender> 
        
    </ContentTemplate>
</asp:UpdatePanel>
