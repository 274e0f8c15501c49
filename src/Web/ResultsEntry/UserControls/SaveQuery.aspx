<%@ Page Language="C#" AutoEventWireup="true" CodeFile="SaveQuery.aspx.cs" Inherits="SaveQuery"
    EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="ig" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Stepped Query Save</title>
    <base target="_self" />
    <link href="../../Css/LWCss.css" rel="stylesheet" type="text/css" />
    <link href="../../Css/GalleVan.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript">
        var SaveClick = false;
        function SaveClickOccur() {
            SaveClick = true;
        }

        function CloseWindow() {
            if (SaveClick) {
                closeMe();
            }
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
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <script src="../../Scripts/JQuery/PopupPage.js" type="text/javascript"></script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td align="center" valign="middle">
                        <table border="0" cellpadding="10px" width="540px">
                            <tr>
                                <td width="270px" valign="middle" align="left">
                                    <asp:Label ID="LblQueryName" runat="server" Text="Query name:"></asp:Label>&nbsp;
                                    <asp:TextBox ID="TxtQueryName" runat="server" CssClass="TextBoxes06" MaxLength="50"
                                        Width="266px"></asp:TextBox>&nbsp;
                                    <asp:RequiredFieldValidator ID="RFVQueryName" runat="server" Width="226px" Display="None"
                                        ControlToValidate="TxtQueryName" ErrorMessage="Please, Enter Stepped query name"
                                        Style="text-align: left; left: 0px; position: relative; top: 0px" SetFocusOnError="True"></asp:RequiredFieldValidator>
                                    <cc1:ValidatorCalloutExtender ID="ValidatorStartDate" runat="server" TargetControlID="RFVQueryName">
                                    </cc1:ValidatorCalloutExtender>
                                </td>
                                <td align="left">
                                    <table cellspacing="1px">
                                        <tr>
                                            <td>
                                                <asp:RadioButton ID="optForAll" runat="server" Text="Save query for use by anyone"
                                                    CssClass="DefaultFont" GroupName="SaveQuery" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="left">
                                                <asp:RadioButton ID="optForMe" runat="server" Text="Save query for personal use"
                                                    CssClass="DefaultFont" GroupName="SaveQuery" Checked="True" />
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                            <tr>
                                <td colspan="2" align="left">
                                    <table border="0" width="266px">
                                        <tr>
                                            <td align="left">
                                                <asp:Label ID="LblQueryDesc" runat="server" Text="Query description:"></asp:Label>
                                                <asp:TextBox ID="TxtDescription" runat="server" CssClass="TextBoxes07" MaxLength="80"
                                                    Width="266px"></asp:TextBox>
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                            <tr>
                                <td colspan="2" align="left">
                                    <ig:WebDataGrid ID="gridSavedSteppedQuery" runat="server" Height="365px" Width="430px"
                                        AutoGenerateColumns="False" StyleSetName="Default" EnableDataViewState="True"
                                        EnableAjax="False" AltItemCssClass="RowAlternateStyleDefault" ItemCssClass="RowStyleDefault"
                                        OnRowSelectionChanged="gridSavedSteppedQuery_RowSelectionChanged">
                                        <Columns>
                                            <ig:BoundDataField DataFieldName="Query Name" Key="Query Name" Width="150px">
                                                <Header Text="Query Name" />
                                            </ig:BoundDataField>
                                            <ig:BoundDataField DataFieldName="Query Type" Key="Query Type" Width="80px">
                                                <Header Text="Query Type" />
                                            </ig:BoundDataField>
                                            <ig:BoundDataField DataFieldName="Description" Key="Description" Width="100%">
                                                <Header Text="Description" />
                                            </ig:BoundDataField>
                                        </Columns>
                                        <Behaviors>
                                            <ig:Paging PagerCssClass="Pager_ResultTemplate" PagerMode="NumericFirstLast" PageSize="20"
                                                QuickPages="4" PageLinkCssClass="PageLinkCssClass" />
                                            <ig:Sorting SortingMode="Multi" />
                                            <ig:EditingCore>
                                                <Behaviors>
                                                    <ig:CellEditing Enabled="false" />
                                                </Behaviors>
                                            </ig:EditingCore>
                                            <ig:Activation>
                                                <AutoPostBackFlags ActiveCellChanged="true" />
                                            </ig:Activation>
                                            <ig:Selection RowSelectType="Single" CellClickAction="Row">
                                                <AutoPostBackFlags RowSelectionChanged="true" />
                                            </ig:Selection>
                                            <ig:Filtering />
                                        </Behaviors>
                                    </ig:WebDataGrid>
                                </td>
                            </tr>
                            <tr>
                                <td colspan="2" align="center" valign="top">
                                    <table>
                                        <tr>
                                            <td>
                                                <asp:ImageButton ID="btnSave" runat="server" alt="Save" Width="89px" Height="32px"
                                                    border="0" OnClientClick="SaveClickOccur()" OnClick="btnSave_Click" />
                                            </td>
                                            <td>
                                            </td>
                                            <td>
                                            </td>
                                            <td>
                                                <asp:ImageButton ID="btnClear" runat="server" alt="Clear" Width="89px" Height="32px"
                                                    border="0" CausesValidation="False" OnClick="btnClear_Click" />
                                            </td>
                                            <td>
                                            </td>
                                            <td>
                                            </td>
                                            <td>
                                                <asp:ImageButton ID="btnCancel" runat="server" OnClientClick="CloseWindow()" CausesValidation="False"
                                                    alt="Cancel" Width="89px" Height="32px" border="0" />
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
    </form>
</body>
</html>
