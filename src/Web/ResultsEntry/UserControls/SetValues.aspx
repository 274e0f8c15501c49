<%@ Page Language="C#" AutoEventWireup="true" CodeFile="setvalues.aspx.cs" Inherits="SampleDialog_SetValues"
    EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<%-- The stepped query's value picker (056): its markup is not in the tree; this is the plainest form
     of the controls its code-behind uses, laid out as the other query popups (SaveQuery, Configure). --%>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="ig" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Stepped Query</title>
    <base target="_self" />
    <link href="../../Css/LWCss.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript">
        function SaveClickOccur(message) {
            alert(message);
            closeMe();
        }

        function setTitle(title) {
            document.title = title;
        }
    </script>
</head>
<body style="background-color: #eceded" oncontextmenu="return false">
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <script src="../../Scripts/JQuery/PopupPage.js" type="text/javascript"></script>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table border="0" cellpadding="10px" width="600px">
                <tr>
                    <td align="left">
                        <asp:Panel ID="ValuePanel" runat="server">
                            <asp:RadioButton ID="opteEnterValue" runat="server" Text="Enter value" GroupName="Value"
                                AutoPostBack="True" OnCheckedChanged="opteEnterValue_CheckedChanged" />
                            <asp:TextBox ID="Txtvalues" runat="server" CssClass="TextBoxes06" Enabled="False"></asp:TextBox>
                            <asp:RequiredFieldValidator ID="RFVValues" runat="server" ControlToValidate="Txtvalues"
                                Display="Dynamic" Visible="False" ErrorMessage="Please enter values"></asp:RequiredFieldValidator>
                            <br />
                            <asp:RadioButton ID="optSelectValue" runat="server" Text="Select values" GroupName="Value"
                                Checked="True" AutoPostBack="True" OnCheckedChanged="optSelectValue_CheckedChanged" />
                            <asp:CheckBox ID="ChkSelectAll" runat="server" Text="Select All" AutoPostBack="True"
                                OnCheckedChanged="ChkSelectAll_CheckedChanged" />
                            <asp:Label ID="LblValueCount" runat="server"></asp:Label>
                            <ig:WebDataGrid ID="gridSetValues" runat="server" Height="300px" Width="560px"
                                AutoGenerateColumns="False" StyleSetName="Default" EnableDataViewState="True"
                                EnableAjax="False" AltItemCssClass="RowAlternateStyleDefault" ItemCssClass="RowStyleDefault">
                                <Columns>
                                    <ig:UnboundCheckBoxField Key="Select" Width="25px" HeaderChecked="False">
                                        <Header Tooltip="Select All" />
                                    </ig:UnboundCheckBoxField>
                                </Columns>
                                <Behaviors>
                                    <ig:EditingCore>
                                        <Behaviors>
                                            <ig:CellEditing>
                                                <ColumnSettings>
                                                    <ig:EditingColumnSetting ColumnKey="Select" ReadOnly="False" />
                                                </ColumnSettings>
                                            </ig:CellEditing>
                                        </Behaviors>
                                    </ig:EditingCore>
                                    <ig:Paging PageSize="20" />
                                </Behaviors>
                            </ig:WebDataGrid>
                        </asp:Panel>
                        <asp:Panel ID="StatusPanel" runat="server" Visible="False">
                            <asp:CheckBox ID="ChkAnalysisPending" runat="server" Text="Analysis pending" /><br />
                            <asp:CheckBox ID="ChkValidationqueue" runat="server" Text="Validation queue" /><br />
                            <asp:CheckBox ID="ChkReportingqueue" runat="server" Text="Reporting queue" /><br />
                            <asp:CheckBox ID="ChkInvoicingqueue" runat="server" Text="Invoicing queue" /><br />
                            <asp:CheckBox ID="ChkInactive" runat="server" Text="Inactive" />
                        </asp:Panel>
                        <asp:Panel ID="DatePanel" runat="server" Visible="False">
                            <asp:RadioButton ID="optSingleDate" runat="server" Text="Select single date" GroupName="DateType"
                                AutoPostBack="True" OnCheckedChanged="optSingleDate_CheckedChanged" />
                            <asp:RadioButton ID="optRangeDate" runat="server" Text="Select range of dates" GroupName="DateType"
                                Checked="True" AutoPostBack="True" OnCheckedChanged="optRangeDate_CheckedChanged" />
                            <br />
                            <asp:Label ID="Label1" runat="server" Text="Enter date in literal or special format"></asp:Label>
                            (<asp:Label ID="LblDateFormat" runat="server"></asp:Label>)
                            <table>
                                <tr>
                                    <td></td>
                                    <td><asp:Label ID="Label2" runat="server" Text="Literal:"></asp:Label></td>
                                    <td><asp:Label ID="Label3" runat="server" Text="Special:"></asp:Label></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="LblStartDate" runat="server" Text="Start Date:"></asp:Label></td>
                                    <td>
                                        <asp:RadioButton ID="optStartDate" runat="server" GroupName="StartDate" Checked="True"
                                            AutoPostBack="True" OnCheckedChanged="optStartDate_CheckedChanged" />
                                        <asp:TextBox ID="TxtFromDateTextBox" runat="server" CssClass="TextBoxes06"></asp:TextBox>
                                        <asp:ImageButton ID="ImageButtonFromDate" runat="server" ImageUrl="~/images/Calendar.gif"
                                            CausesValidation="False" OnClientClick="return false;" />
                                        <cc1:DateTimeCalendarExtender ID="calendarButtonExtender" runat="server"
                                            TargetControlID="TxtFromDateTextBox" PopupButtonID="ImageButtonFromDate" />
                                        <cc1:CalendarExtender ID="calendarButtonExtenderSingleDate" runat="server" Enabled="False"
                                            TargetControlID="TxtFromDateTextBox" PopupButtonID="ImageButtonFromDate" />
                                    </td>
                                    <td>
                                        <asp:RadioButton ID="optStartDateKeyword" runat="server" GroupName="StartDate"
                                            AutoPostBack="True" OnCheckedChanged="optStartDateKeyword_CheckedChanged" />
                                        <asp:TextBox ID="TxtStartDateKeyword" runat="server" CssClass="TextBoxes06" Enabled="False"></asp:TextBox>
                                    </td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="LblEndDate" runat="server" Text="End Date:"></asp:Label></td>
                                    <td>
                                        <asp:RadioButton ID="optEndDate" runat="server" GroupName="EndDate" Checked="True"
                                            AutoPostBack="True" OnCheckedChanged="optEndDate_CheckedChanged" />
                                        <asp:TextBox ID="TxtEndDateTextBox" runat="server" CssClass="TextBoxes06"></asp:TextBox>
                                        <asp:ImageButton ID="ImageButtonEndDate" runat="server" ImageUrl="~/images/Calendar.gif"
                                            CausesValidation="False" OnClientClick="return false;" />
                                        <cc1:DateTimeCalendarExtender ID="CalendarExtender1" runat="server"
                                            TargetControlID="TxtEndDateTextBox" PopupButtonID="ImageButtonEndDate" />
                                    </td>
                                    <td>
                                        <asp:RadioButton ID="optEndDateKeyword" runat="server" GroupName="EndDate"
                                            AutoPostBack="True" OnCheckedChanged="optEndDateKeyword_CheckedChanged" />
                                        <asp:TextBox ID="TxtEndDateKeyword" runat="server" CssClass="TextBoxes06" Enabled="False"></asp:TextBox>
                                    </td>
                                </tr>
                            </table>
                        </asp:Panel>
                    </td>
                </tr>
                <tr>
                    <td align="center">
                        <asp:Button ID="btnExecute" runat="server" Text="Execute" Style="display: none"
                            OnClick="btnExecute_Click" />
                        <asp:ImageButton ID="btnExecute1" runat="server" alt="Next" border="0" OnClick="btnExecute1_Click" />
                        <asp:ImageButton ID="btnCancel" runat="server" alt="Cancel" border="0" CausesValidation="False"
                            OnClientClick="self.close(); return false;" />
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    </form>
</body>
</html>
