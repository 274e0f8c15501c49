<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LWSpecInfo.aspx.cs" Inherits="LWSpecInfo" Title="Special Information" EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<%@ Register Src="~/UserControls/SIFORMUserControl.ascx" TagName="SIFORMUserControl" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Spec Info</title>
    <link href="~/Css/LWCss.css" rel="stylesheet" type="text/css" />
    <link href="~/Css/GalleVan.css" rel="stylesheet" type="text/css" />
    <base target="_self" />
<script language="javascript" type="text/javascript">
// <!CDATA[

function Button2_onclick() {
window.close();
}
 
// ]]>
</script>

<script language="javascript" type="text/javascript" >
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

</head>
<body  style="background-color:#eceded" oncontextmenu="return false" onload="centreWindow()" >
<script src="../Scripts/JQuery/PopupPage.js" type="text/javascript"></script>
  <form id="form1" runat="server">
    <table border="0" style="height:100%; width:100%">
        <tr>
            <td>
                <uc1:SIFORMUserControl ID="SIFORMUserControl1" runat="server" />
            </td>
        </tr>
        <tr valign="bottom">
            <td>
                <table style="width:100%">
                    <tr>
                        <td align="right">
                            <asp:ImageButton ID="OKButton1" runat="server" OnClientClick="return Button2_onclick()" alt="OK" Width="89px" Height="32px" border="0" />         
                        </td>
                        <td style="width:50px">
                        </td>
                    </tr>
                </table> 
            </td>
        </tr>
    </table> 
   </form>
</body>
</html>
