<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AnalysisInfo.aspx.cs" Inherits="ResultsEntry_AnalysisInfo" EnableViewStateMac="true" EnableEventValidation="false" ViewStateEncryptionMode="Never" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Analysis Information</title>
    <base target="_self" /> 
    <link href="~/Css/LWCss.css" rel="stylesheet" type="text/css" />
    <link href="~/Css/GalleVan.css" rel="stylesheet" type="text/css" />
    
    <script language="javascript" type="text/javascript">
    function CloseWindow() 
    {
        window.close();
    }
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
<body style="background-color:#eceded" oncontextmenu="return false">
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnableScriptGlobalization="true" EnableScriptLocalization="true"></asp:ScriptManager> 
     <script src="../Scripts/JQuery/PopupPage.js" type="text/javascript"></script>
    <table width="100%" style="height:100%" cellpadding="0" cellspacing="0"  >
        <tr>
            <td ></td>
        </tr>
        <tr>
            <td>
                <table width="100%">
                    <tr>
                        <td align="left">
                            <b><asp:Label ID="LblAnalCode" runat="server" Text="Analysis Code"></asp:Label></b>:
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="AnalysisCodeLabel" runat="server" style="color:Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="LblName" runat="server" Text="Name"></asp:Label>:
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="AnalysisNameLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left">
                            <asp:Label ID="LblUnit" runat="server" Text="Unit"></asp:Label> : 
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="UnitLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="LblDepartment" runat="server" Text="Department"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="DepartmentLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left">
                            <asp:Label ID="LblDefaultMDL" runat="server" Text="Default MDL"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="MDLLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="LblSpecInfo" runat="server" Text="Special Info Frm"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="SpecInfoLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left">
                            <asp:Label ID="LblMethodRef" runat="server" Text="Method Reference"></asp:Label>:
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="MethodRefLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="Lblholddays" runat="server" Text="Default hold days"></asp:Label>:
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="HoldDaysLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left">
                            <asp:Label ID="LblCalculation" runat="server" Text="Calculation"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="CalculationLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                           <asp:Label ID="LblCalcTrigger" runat="server" Text="Calculation Trigger"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="CalculationTriggerLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left" width="150px">
                            <asp:Label ID="LblExcelCustCalc" runat="server" Text="Excel Custom Calculation"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="ExcelCalLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="LblExcelCustCalcTrig" runat="server" Text="Excel Calculation Trigger"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="ExcelCalTriggerLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left">
                            <asp:Label ID="LblUpSpecLimit" runat="server" Text="Upper Specifiction Limit"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="USpecLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="LblReportable" runat="server" Text="Reportable"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="ReportableLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left">
                            <asp:Label ID="LblUpWarnLimit" runat="server" Text="Upper Warning Limit"></asp:Label>:
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="UWarnLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="LblInvoicable" runat="server" Text="Invoicable"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="InvoiceLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left">
                            <asp:Label ID="LblTargetValue" runat="server" Text="Target Value"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="TargetLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="LblListPrice" runat="server" Text="List Price"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="ListPriceLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left">
                            <asp:Label ID="LblLwWarnLimit" runat="server" Text="Lower Warning Limit"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="LWarnLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="LblWorkUnit" runat="server" Text="Work Unit"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="WorkUnitLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td align="left">
                            <asp:Label ID="LblLwSpecLimit" runat="server" Text="Lower Specifiction Limit"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="LSpecLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                        <td align="left">
                            <asp:Label ID="LblSigFigures" runat="server" Text="Significant Figures"></asp:Label> :
                        </td>
                        <td align="left" width="150px">
                            <asp:Label ID="SigFigLabel" runat="server" ForeColor="Blue" Text="---"></asp:Label>
                        </td>
                    </tr>
              </table>
    </td>
  </tr>
  <tr>
    <td>
        <table width="100%">
            <tr>
                 <td height="22" bgcolor="#bbc6d4" align="left" width="100%">
                       <asp:Label ID="lblAnalName" runat="server" Text="Calculation Definition" CssClass="Screen_Name"></asp:Label>
                 </td>
            </tr>
            <tr>
                <td align="left" width="100%" style="height:115px" valign="top">
                                <asp:Label ID="FormulaLabel" runat="server" Text="---"></asp:Label>
                </td>
            </tr>
        </table>
    </td>
  </tr>
  <tr valign="bottom">
    <td align="right" valign="bottom">
        <table>
            
            <td>
                <asp:ImageButton ID="btnCancel" runat="server" OnClientClick="CloseWindow()" CausesValidation="false" alt="Cancel" Width="89px" Height="32px" border="0" /> 
            </td>
        </table>
    </td>
  </tr>
</table>
    </form>
</body>
</html>
