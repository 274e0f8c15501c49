<%@ Control Language="C#" AutoEventWireup="true" CodeFile="samplefields.ascx.cs" Inherits="Result_UserControls_SelectFields1" %>
<%@ Register Assembly="Infragistics.Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="ig" %>

<link href="../../Css/GalleVan.css" rel="stylesheet" type="text/css" />
<link href="../../Css/LWCss.css" rel="stylesheet" type="text/css" />
<script language="javascript" type="text/javascript">
    function SetUPImageOn(object) {
        object.src = "../../images/Btn_Moveup_hove.gif";
    }
    function SetUPImageOff(object) {
        object.src = "../../images/Btn_Moveup.gif";
    }
    function SetDOWNImageOn(object) {
        object.src = "../../images/Btn_Movedow_hove.gif";
    }
    function SetDOWNImageOff(object) {
        object.src = "../../images/Btn_Movedown.gif";
    }

</script>
<table class="TableStyle" style="background-color: #eceded;">
    <tr>
        <td style="width: 85%">
            <table>
                <tr>
                    <td>
                        <div id="dvGrid" style="overflow: auto;">
                            
                            <ig:WebDataGrid ID="ConfigGridView" runat="server" Height="500px" Width="430px"
                                AutoGenerateColumns="False" DataKeyFields="DispCriteria" StyleSetName="Default"
                                EnableDataViewState="True" EnableAjax="False"
                                AltItemCssClass="RowAlternateStyleDefault" ItemCssClass="RowStyleDefault">
                                <Columns>
                                    <ig:UnboundCheckBoxField HeaderChecked="False" Key="Select" Width="25px"
                                        ToolTipChecked="" ToolTipPartial="" ToolTipUnchecked="">
                                        <CheckBox CheckedImageUrl="~/Images/Checked.png" UncheckedImageUrl="~/Images/Unchecked.png" />
                                        <Header Tooltip="Select All" />
                                    </ig:UnboundCheckBoxField>
                                    <ig:BoundDataField Key="Criteria" DataFieldName="Criteria" Hidden="True">
                                        <Header Text="" />
                                    </ig:BoundDataField>
                                    <ig:BoundDataField Key="DispCriteria" DataFieldName="DispCriteria" Width="100%">
                                        <Header Text="DispCriteria" />
                                    </ig:BoundDataField>
                                    <ig:BoundDataField Key="CritCode" DataFieldName="CritCode" Hidden="True">
                                        <Header Text="" />
                                    </ig:BoundDataField>
                                    <ig:BoundDataField Key="TableName" DataFieldName="TableName" Hidden="True">
                                        <Header Text="" />
                                    </ig:BoundDataField>
                                    <ig:BoundDataField Key="CritType" DataFieldName="CritType" Hidden="True">
                                        <Header Text="" />
                                    </ig:BoundDataField>
                                </Columns>
                                <Behaviors>
                                    <ig:Sorting SortingMode="Multi">
                                        <ColumnSettings>
                                            <ig:SortingColumnSetting ColumnKey="Select" Sortable="False" />
                                            <ig:SortingColumnSetting ColumnKey="DispCriteria" Sortable="True" />
                                        </ColumnSettings>
                                    </ig:Sorting>
                                    <ig:EditingCore>
                                        <Behaviors>
                                            <ig:CellEditing>
                                                <ColumnSettings>
                                                    <ig:EditingColumnSetting ColumnKey="Select" ReadOnly="False" />
                                                    <ig:EditingColumnSetting ColumnKey="DispCriteria" ReadOnly="True" />
                                                </ColumnSettings>
                                            </ig:CellEditing>
                                        </Behaviors>
                                    </ig:EditingCore>
                                    <ig:Activation>
                                    </ig:Activation>
                                    <ig:Selection RowSelectType="Single" CellClickAction="Row">
                                        <AutoPostBackFlags CellSelectionChanged="True" />
                                    </ig:Selection>
                                </Behaviors>
                            </ig:WebDataGrid>
                            
                        </div>
                    </td>
                </tr>
            </table>
        </td>
        <td style="width: 15%; text-align: left;" valign="middle">
            <table>
                <tr>
                    <td>
                        <asp:ImageButton ID="BtnUpButton" runat="server" onmouseout="SetUPImageOff(this)"
                            onmouseover="SetUPImageOn(this)" src="../../images/Btn_Moveup.gif" alt="Move Up"
                            Width="40px" Height="40px" border="0" OnClick="BtnUpButton_Click" />
                    </td>
                </tr>
                <tr>
                    <td height="10px">
                    </td>
                </tr>
                <tr>
                    <td>
                        <asp:ImageButton ID="BtnDownButton" runat="server" onmouseout="SetDOWNImageOff(this)"
                            onmouseover="SetDOWNImageOn(this)" src="../../images/Btn_Movedown.gif" alt="Move Down"
                            Width="40px" Height="40px" border="0" OnClick="BtnDownButton_Click" />
                    </td>
                </tr>
            </table>
        </td>
    </tr>
</table>
