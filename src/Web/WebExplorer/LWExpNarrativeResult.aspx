<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LWExpNarrativeResult.aspx.cs" Inherits="WebExplorer_LWExpNarrativeResult" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Narrative Results</title>
     <base target="_self" />
     <link href="~/Css/LWCss.css" rel="stylesheet" type="text/css" />
     <link href="~/Css/GalleVan.css" rel="stylesheet" type="text/css" />
   
     <script language="javascript" type="text/javascript">
      var SaveClick = false;
      function SaveClickOccur() {
          window.returnValue = true;
          window.close();
      }

      function CloseWindow() { 
          if (SaveClick)
              window.returnValue = true;
          window.close();
      }
    
    function centreWindow() 
    {
      if(window.outerWidth) 
      {
        window.moveTo(screen.width/2-window.outerWidth/2,screen.height/2-window.outerHeight/2);
      }
    }
        function SetCLOSEImageOn(object)
        {
            object.src="../Images/Btn_close_hov.gif";
        }
        function SetCLOSEImageOff(object)
        {
             object.src="../Images/Btn_close_Rgd.gif";
        }           
     
    </script> 

    <script src="../Scripts/JQuery/jquery.min.js" type="text/javascript"></script>
<script src="../Scripts/JQuery/jquery-ui.min.js" type="text/javascript"></script>
    
</head>


<body style="background-color:#eceded" oncontextmenu="return false">
    <form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager> 
<script src="../Scripts/JQuery/PopupPage.js" type="text/javascript"></script>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
    <table>
    <tr>
        <td align="center">
            <table>
                <tr>
                    <td colspan="2" height="5px">
                    </td>
                </tr>
                <tr>
                    <td colspan="2" align="center">
                        <asp:TextBox ID="txtNarrativeResult" runat="server" Height="260px" ReadOnly="True" TextMode="MultiLine" Width="450px"></asp:TextBox>
                    </td>
                </tr>
                <tr>
                    
                    <td align="right">
                        <asp:ImageButton ID="btnCancel" runat="server" OnClientClick="CloseWindow()" CausesValidation="false" alt="Cancel" Width="89px" Height="32px" border="0" /> 
                    </td>
                </tr>
            </table>  
       </td>
    </tr>
</table>   
</ContentTemplate>
</asp:UpdatePanel> 
    </form>
</body>
</html>
