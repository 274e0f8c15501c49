<%@ Page Language="C#" AutoEventWireup="true" CodeFile="RptViewer.aspx.cs" Inherits="SampleLogin_Reports_RptViewer" EnableViewStateMac="false" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>
<%@ Register Assembly="CrystalDecisions.Web" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Report Viewer</title>
    <base target="_self" /> 
</head>
<body onload="window.focus();">
    <form id="form1" runat="server">
    <div>
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" AutoDataBind="true" PrintMode="ActiveX" HasZoomFactorList="True" SeparatePages="True" HasRefreshButton="True" OnUnload="CrystalReportViewer1_Unload" />
    </div>
    </form>
</body>
</html>
