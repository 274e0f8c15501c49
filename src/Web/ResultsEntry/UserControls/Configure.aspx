<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Configure.aspx.cs" Inherits="Configure"
    EnableEventValidation="false" EnableViewStateMac="true" ViewStateEncryptionMode="Never" %>
<%@ Register Src="SampleFields.ascx" TagName="SampleFields" TagPrefix="uc1" %>
    
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>Configure</title>
    <base target="_self" />
    <link href="../../Css/LWCss.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript">
        var SaveClick = false;
        function SaveClickOccur() {
            //SaveClick = true;
            //window.returnValue = true;
            //self.close();
            closeMe();
        }

        function CloseWindow() {
            if (SaveClick)
                window.returnValue = true;
            self.close();
        }

        function centreWindow() {

            if (window.outerWidth) {
                window.moveTo(screen.width / 2 - window.outerWidth / 2, screen.height / 2 - window.outerHeight / 2);
            }
        }
    </script>

    <script src="../../Scripts/JQuery/jquery.min.js" type="text/javascript"></script>

    <script src="../../Scripts/JQuery/jquery-ui.min.js" type="text/javascript"></script>

</head>
<body style="background-color: #eceded" oncontextmenu="return false" onload="centreWindow()"
    onunload="CloseWindow()">
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="true">
    </asp:ScriptManager>
    <script src="../../Scripts/JQuery/PopupPage.js" type="text/javascript"></script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table class="TableStyle" style="vertical-align: middle;">
                <tr>
                    <td class="center_align">
                        <uc1:SampleFields ID="SampleFields" runat="server" />
                    </td>
                </tr>
                <tr>
                    <td class="center_align">
                        <asp:ImageButton ID="btnOk" runat="server" alt="Apply" border="0" CausesValidation="false"
                            OnClick="btnOk_Click" />
                        &nbsp;&nbsp;
                        <asp:ImageButton ID="btnCancel" runat="server" alt="Cancel" border="0" CausesValidation="false"
                            OnClientClick="CloseWindow();" />
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    </form>
</body>
</html>
