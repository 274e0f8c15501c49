<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MultiSampleComments.aspx.cs" Inherits="ResultsEntry_MultiSampleComments" EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
    <base target="_self" />
    <link href="~/Css/LWCss.css" rel="stylesheet" type="text/css" />
    <link href="~/Css/GalleVan.css" rel="stylesheet" type="text/css" />
</head>
<script language="javascript" type="text/javascript">
    function CloseWindow() {
        window.returnValue = true;
        window.close();
        }
    
    function centreWindow()  
    {
      if(window.outerWidth) 
      {
        window.moveTo(screen.width/2-window.outerWidth/2,screen.height/2-window.outerHeight/2);
    }
    document.getElementById("SampleCommentsTextBox").focus();
}

function TextBox_keyDown(e) {
    return (window.event ? e.keyCode : e.which);
    }
</script>

<script language="javascript">
    function ignoreErrors() { return true; }
    window.onerror = ignoreErrors;
	</script>
	
    <script src="../Scripts/JQuery/jquery.min.js" type="text/javascript"></script>
<script src="../Scripts/JQuery/jquery-ui.min.js" type="text/javascript"></script>

<body style="background-color:#eceded" oncontextmenu="return false" onload="centreWindow()" onunload="CloseWindow()">
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnableScriptGlobalization="true" EnableScriptLocalization="true"></asp:ScriptManager>  
    <script src="../Scripts/JQuery/PopupPage.js" type="text/javascript"></script>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<table>
    <tr>
        <td colspan="2" height="5px"></td>
    </tr>
    <tr>
        <td colspan="2">
            <asp:TextBox ID="SampleCommentsTextBox" runat="server" Height="112px" onkeydown="return TextBox_keyDown(event)" TextMode="MultiLine" Width="360px" MaxLength="1024"></asp:TextBox>
        </td>
    </tr>
    <tr>
        <td align="right">
            <asp:ImageButton ID="btnClose" runat="server" CausesValidation="false" alt="Close" Width="89px" Height="32px" border="0" OnClick="btnClose_Click" />
            <!--<asp:ImageButton ID="btnCancel" runat="server" CausesValidation="false" alt="Cancel" Width="89px" Height="32px" border="0" OnClick="btnClose_Click" /> -->
        </td>
    </tr>
</table>
</ContentTemplate>
</asp:UpdatePanel> 
</form>
</body>
</html>
