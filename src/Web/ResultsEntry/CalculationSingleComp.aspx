<%@ Page Language="C#" AutoEventWireup="true" CodeFile="CalculationSingleComp.aspx.cs" Inherits="ResultsEntry_CalculationSingleComp" EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="igtbl" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="head" runat="server">
    <title>Untitled Page</title>
    <base target="_self" />
    <link href="~/Css/LWCss.css" rel="stylesheet" type="text/css" />
    <link href="~/Css/GalleVan.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript">
        function CloseWindow() {
            window.close();
        }

        function centreWindow() {
            if (window.outerWidth) {
                window.moveTo(screen.width / 2 - window.outerWidth / 2, screen.height / 2 - window.outerHeight / 2);
            }
        }
    </script>
    <script src="../Scripts/JQuery/jquery.min.js" type="text/javascript"></script>
    <script src="../Scripts/JQuery/jquery-ui.min.js" type="text/javascript"></script>
</head>
<body style="background-color: #eceded">
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" EnableScriptGlobalization="true" 
            EnableScriptLocalization="true" runat="server"></asp:ScriptManager>
    <script src="../Scripts/JQuery/PopupPage.js" type="text/javascript"></script>
    <table width="100%">
        <tr>
            <td align="left" width="25%">
                <asp:Label ID="AutoRecalcLabel" runat="server"></asp:Label>
            </td>
            <td align="left">
                <asp:Label ID="AutoRecalcLabelValue" runat="server"></asp:Label>
            </td>
        </tr>
        <tr>
            <td align="left" width="25%">
                <asp:Label ID="FormulaLabel" runat="server"></asp:Label>
            </td>
            <td align="left">
                <asp:Label ID="FormulaLabelValue" runat="server"></asp:Label>
            </td>
        </tr>
        <tr>
            <td colspan="2" align="left">
                <igtbl:WebDataGrid ID="FormulaUltraWebGrid" runat="server" StyleSetName="Default"
                    EnableAjax="True" Height="250px" AutoGenerateColumns="False"
                    Width="480px" DataKeyFields="Variable">
                    <Columns>
                        <igtbl:BoundDataField DataFieldName="Variable" Key="Variable">
                        </igtbl:BoundDataField>
                        <igtbl:BoundDataField DataFieldName="Analysis" Key="Analysis">
                        </igtbl:BoundDataField>
                        <igtbl:BoundDataField DataFieldName="CurrentValue" Key="CurrentValue">
                        </igtbl:BoundDataField>
                    </Columns>
                    <Behaviors>
                        <igtbl:Sorting>
                         </igtbl:Sorting>
                         <igtbl:Filtering>
                         </igtbl:Filtering>
                    </Behaviors>
                </igtbl:WebDataGrid>
            </td>
        </tr>
        <tr>
            <td colspan="2" align="right">
                <asp:ImageButton ID="btnCancel" runat="server" alt="Cancel" 
                    CausesValidation="False" Height="32px" border="0"
                    OnClientClick="CloseWindow()" 
                    Width="89px" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
