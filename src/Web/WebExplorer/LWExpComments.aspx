<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LWExpComments.aspx.cs" Inherits="WebExplorer_LWExpComments" EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Untitled Page</title>
     <base target="_self" />
    <link href="~/Css/LWCss.css" rel="stylesheet" type="text/css" />
    <link href="~/Css/GalleVan.css" rel="stylesheet" type="text/css" />
</head>
<script language="javascript" type="text/javascript">
    function CloseWindow()
    {
        window.close();
    }
    function centreWindow() 
    {
      if(window.outerWidth) 
      {
        window.moveTo(screen.width/2-window.outerWidth/2,screen.height/2-window.outerHeight/2);
      }
    }
</script>

<script src="../Scripts/JQuery/jquery.min.js" type="text/javascript"></script>
<script src="../Scripts/JQuery/jquery-ui.min.js" type="text/javascript"></script>

<body style="background-color:#eceded" onload="centreWindow()">
    <form id="form1" runat="server">
    <script src="../Scripts/JQuery/PopupPage.js" type="text/javascript"></script>
    <div>
    <table>
    <tr>
        <td colspan="2" height="5px"></td>
    </tr>
    <tr>
        <td colspan="2">
            <asp:TextBox ID="CommentsTextBox" runat="server" Height="158px" TextMode="MultiLine" Width="472px" ReadOnly="True"></asp:TextBox>
        </td>
    </tr>
    <tr>
        <td>
            
        </td>
        <td> 
            
                <asp:ImageButton ID="btnCancel" runat="server" OnClientClick="CloseWindow()" CausesValidation="false" alt="Cancel" Width="89px" Height="32px" border="0" /> 
        </td>
    </tr>
</table>
    
    </div>
    </form>
</body>
</html>
