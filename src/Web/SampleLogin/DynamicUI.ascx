<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DynamicUI.ascx.cs" Inherits="DynamicUI" %>



<link href="../Css/LWCss.css" rel="stylesheet" type="text/css" />
<link href="../Css/DateTimeCalendar.css" rel="stylesheet" type="text/css" />      

<script language="javascript" type="text/javascript">
 function CalDueDateOnColDate()
 {
    $get('ctl00_ContentPlaceHolder3_DynamicUI_HiddenField1').value = $get('ctl00_ContentPlaceHolder3_DynamicUI_SAMPLE@COLDATE').value;
    __doPostBack('ctl00_ContentPlaceHolder3_DynamicUI_SAMPLE@COLDATE','ColTextChanged');
 }
 function CalDueDateOnSubDate()
 {
    $get('ctl00_ContentPlaceHolder3_DynamicUI_HiddenField1').value = $get('ctl00_ContentPlaceHolder3_DynamicUI_SAMPLE@SUBDATE').value;
    __doPostBack('ctl00_ContentPlaceHolder3_DynamicUI_SAMPLE@SUBDATE','SubTextChanged');
 }
</script>

<div>
<asp:HiddenField ID="HiddenField1" runat="server" />
</div>
<asp:Table ID="ControlsTable" runat="server" CssClass="TableStyle"></asp:Table>
