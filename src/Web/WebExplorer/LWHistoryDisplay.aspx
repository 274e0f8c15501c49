<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebExplorer_LWHistoryDisplay" Title="History Display" EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>
<%-- The history popup of the explorer (LWExpMain's history button): the controls LWHistoryDisplay.aspx.cs uses. --%>
<%@ Register Assembly="Infragistics4.WebUI.UltraWebChart.v16.1" Namespace="Infragistics.WebUI.UltraWebChart" TagPrefix="igchart" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="ig" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>History Display</title>
    <link href="~/Css/LWCss.css" rel="stylesheet" type="text/css" />
</head>
<body style="background-color:#eceded">
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <table>
        <tr>
            <td><asp:Label ID="lblTitle" runat="server" /></td>
            <td><asp:DropDownList ID="ddlXaxisValue" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddlXaxisValue_SelectedIndexChanged" /></td>
        </tr>
        <tr>
            <td colspan="2">
                <igchart:UltraChart ID="UltraChart1" runat="server" Width="700px" Height="350px" OnFillSceneGraph="UltraChart1_FillSceneGraph" />
            </td>
        </tr>
        <tr>
            <td colspan="2">
                <asp:Panel ID="panelCalc" runat="server">
                    <table>
                        <tr>
                            <td><asp:Label ID="labelP1" runat="server" /></td><td><asp:Label ID="lblMax" runat="server" /></td>
                            <td><asp:Label ID="labelP7" runat="server" /></td><td><asp:Label ID="lblUpperLimit" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="labelP2" runat="server" /></td><td><asp:Label ID="lblMin" runat="server" /></td>
                            <td><asp:Label ID="labelP8" runat="server" /></td><td><asp:Label ID="lblUpperWarning" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="labelP3" runat="server" /></td><td><asp:Label ID="lblMean" runat="server" /></td>
                            <td><asp:Label ID="labelP9" runat="server" /></td><td><asp:Label ID="lblTarget" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="labelP4" runat="server" /></td><td><asp:Label ID="lblCount" runat="server" /></td>
                            <td><asp:Label ID="labelP10" runat="server" /></td><td><asp:Label ID="lblLowerWarning" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="labelP5" runat="server" /></td><td><asp:Label ID="lblStdDev" runat="server" /></td>
                            <td><asp:Label ID="labelP11" runat="server" /></td><td><asp:Label ID="lblLowerLimit" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="labelP6" runat="server" /></td><td><asp:Label ID="lblRelStdDev" runat="server" /></td>
                        </tr>
                    </table>
                </asp:Panel>
            </td>
        </tr>
        <tr>
            <td colspan="2">
                <ig:WebDataGrid ID="ultraGridResult" runat="server" Width="100%" AutoGenerateColumns="false" EnableDataViewState="true">
                    <Columns>
                        <ig:BoundDataField Key="Sample Id" DataFieldName="Sample Id"><Header Text="Sample Id" /></ig:BoundDataField>
                        <ig:BoundDataField Key="Collect Date" DataFieldName="Collect Date"><Header Text="Collect Date" /></ig:BoundDataField>
                        <ig:BoundDataField Key="Time" DataFieldName="Time"><Header Text="Time" /></ig:BoundDataField>
                        <ig:BoundDataField Key="Result" DataFieldName="Result"><Header Text="Result" /></ig:BoundDataField>
                        <ig:BoundDataField Key="Sec Result" DataFieldName="Sec Result"><Header Text="Sec Result" /></ig:BoundDataField>
                        <ig:BoundDataField Key="Qualifier" DataFieldName="Qualifier"><Header Text="Qualifier" /></ig:BoundDataField>
                        <ig:BoundDataField Key="PQL" DataFieldName="PQL"><Header Text="PQL" /></ig:BoundDataField>
                        <ig:BoundDataField Key="Det Limit" DataFieldName="Det Limit"><Header Text="Det Limit" /></ig:BoundDataField>
                        <ig:BoundDataField Key="Analyst" DataFieldName="Analyst"><Header Text="Analyst" /></ig:BoundDataField>
                    </Columns>
                </ig:WebDataGrid>
            </td>
        </tr>
        <tr>
            <td colspan="2" align="right">
                <asp:ImageButton ID="btnPrint" runat="server" alt="Print" OnClick="btnPrint_Click" OnClientClick="window.print(); return false;" />
                <asp:ImageButton ID="btnCancel" runat="server" alt="Cancel" OnClientClick="window.close(); return false;" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
